/*
 * A click on this UI element hands the Inspector-chosen country to the shared
 * MultiLanguageSupporter, which switches and saves the language.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI; 

public class ChangeCountryButton : MonoBehaviour,IPointerClickHandler {
    public Country country;

    public void OnPointerClick(PointerEventData eventData)
    {
        Singleton<MultiLanguageSupporter>.Instance.ChangeCountry(country);
    }
}
