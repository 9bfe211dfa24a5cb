using Sound;
using UnityEngine;

public class Mute : MonoBehaviour
{
    public AudioSource backgroundAudioSource;
    public bool isMute;

    // 배경 스피커를 자동으로 끄는 스크립트, 방 전환, 선택지된 방에 접근할 때 혹은 특정 시점을 지날때 방의 배경음악소리를 줄임
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision sets the mute state to the inspector flag. It is not a toggle.
        backgroundAudioSource.mute = isMute;
    }
}
