/*
 * Finds the first recipe in mixItemList whose ingredients are all in the player's bag, removes
 * those ingredients and the recipe itself, and returns the recipe's result item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MixObjectMgr : Singleton<MixObjectMgr>
{
    public List<Mix> mixItemList;

    //조합식을 리스트 검색 후 플레이어 아이템이 포함되어 있으면 결과 아이템 반환
    public GameObj MixItem(out Mix mixItem, out bool isMixed)
    {
        List<GameObj> playerBelongings = Singleton<Player>.Instance.bag.Belongings;
        foreach (var mixItemData in mixItemList)
        {
            // The loop breaks at the first missing ingredient, and reaching the last index means
            // every ingredient was present; for ingredients A and B with both in the bag, success
            // comes at i = 1. A recipe with no ingredients never matches.
            for (int i = 0; i < mixItemData.mixItems.Length; ++i)
            {
                if (!playerBelongings.Contains(mixItemData.mixItems[i]))
                    break;
                if (i + 1 == mixItemData.mixItems.Length)
                {
                    foreach (var itemData in mixItemData.mixItems)
                    {
                        Singleton<Player>.Instance.bag.DeleteItem(itemData);
                    }
                    // The removal inside the foreach is followed at once by a return, so the
                    // enumerator never advances after it, and a used recipe cannot be mixed again.
                    mixItemList.Remove(mixItemData);
                    mixItem = mixItemData;
                    isMixed = true;
                    return mixItemData.GetResultItem();
                }
            }
        }

        // With no match, including after every recipe has been used, the result is null with
        // isMixed false.
        isMixed = false;
        mixItem = null;
        return null;
    }
}

[Serializable]
public class Mix
{
    public GameObj resultItem;
    public GameObj[] mixItems;

    public GameObj GetResultItem()
    {
        return resultItem;
    }
}
