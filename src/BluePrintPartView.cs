/*
 * Shows one room's blueprint: it sets the empty floor sprite, reveals numbered slot sprites with a
 * fade, and hides them all again. Slots are addressed 1-based, so position p maps to
 * slotCollection[p - 1]. OpenPartWithFX first reveals the slot through OpenPart, then picks an
 * effect resource from the room ID and the slot count and spawns it from the object pool as a
 * child of that slot. ShowFullFX returns a pooled effect under the main part that is still
 * inactive, so the caller has to activate it.
 */
using VellaDor.Utils;
using VellaDor.Zombie;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BluePrintPartView : MonoBehaviour
{
	public tk2dSprite mainPart;
    public List<tk2dSprite> slotCollection;
    public tk2dSprite fullPart;
    public tk2dTextMesh lbExtraMessage;

    public GameObject FullFX;
    private GameObject mEffect;
    public GameObject UnlockedFX;

    public void SetMainPart(int roomID)
    {
        // ToString("00") pads the room ID to two digits, so room 3 gives
        // "blueprint_floor03_empty".
        mainPart.SetSprite("blueprint_floor" + roomID.ToString("00") + "_empty");
    }

    public void OpenPart(int position, int roomID, bool allowChangedSprite = true)
    {
        if (allowChangedSprite)
        {
            // Room 3, position 2 gives "blueprint_floor03_part2". A position of 0 or one above the
            // slot count throws an out-of-range exception.
            slotCollection[position - 1].SetSprite("blueprint_floor" + roomID.ToString("00") + "_part" + position);
        }
        // Kills any running tween on the slot, such as a fade-out from HideAllPart, so that
        // tween's OnComplete cannot deactivate the slot after it is reopened.
        slotCollection[position-1].DOKill();
        slotCollection[position-1].DOFade(1, 0.5f);
        slotCollection[position-1].gameObject.SetActive(true);
        
    }

    public tk2dBaseSprite GetPartByID(int partID)
    {
        return slotCollection[partID - 1];
    }

    public void HideAllPart()
    {
        for (int i = 0; i < slotCollection.Count; i++)
        {
            // The loop index is copied so that each completion callback deactivates its own slot
            // rather than the last value of i.
            int value = i;
            slotCollection[i].DOFade(0, 0.5f).OnComplete(()=>
            {
                slotCollection[value].gameObject.SetActive(false);
            });
        }
        if (UnlockedFX != null)
        {
            // UnlockedFX goes back to the object pool only when it has been assigned.
            ObjectPool.Recycle(UnlockedFX);
        }
        if (fullPart != null)
        {
            fullPart.gameObject.SetActive(false);
        }
    }
    
    public void HideFullFX()
    {
        if (fullPart != null)
        {
            fullPart.gameObject.SetActive(false);
        }
    }

    public GameObject ShowFullFX()
    {
        GameObject obj = ObjectPool.Spawn(ResourceConfig.FXBluePrintFull);
        obj.transform.SetParent(mainPart.transform);
        obj.transform.ResetToDefaultValue();
        // The effect is returned inactive. Nothing here activates it.
        obj.transform.gameObject.SetActive(false);
        return obj;
    }

    public GameObject OpenPartWithFX(int position, int roomID, bool isDuplicated = false, bool allowChangeSprite = true)
    {
        OpenPart(position, roomID,allowChangeSprite);
        // This default is kept for rooms above 9 whose slot count is not 4, 6 or 8.
        string FXUpgradePart = ResourceConfig.FXBluePrintSlotThree;
        // For rooms up to 9, slot 1 uses the three-slot effect and every other slot uses the
        // four-slot effect. A room 12 with 6 slots gets FXBluePrintSlotSix.
        if (roomID <= 9)
        {
            if (position == 1)
            {
                FXUpgradePart = ResourceConfig.FXBluePrintSlotThree;
            }
            else
            {
                FXUpgradePart = ResourceConfig.FXBluePrintSlotFour;
            }
        }
        else
        {
            if (this.slotCollection.Count == 4)
            {
                FXUpgradePart = ResourceConfig.FXBluePrintSlotFour;

            }
            else if (this.slotCollection.Count == 6)
            {
                FXUpgradePart = ResourceConfig.FXBluePrintSlotSix;

            }
            else if (this.slotCollection.Count == 8)
            {
                FXUpgradePart = ResourceConfig.FXBluePrintSlotEight;
            }
        }
        if (isDuplicated)
        {
            // The duplicated variant is looked up by appending "_Duplicated" to the chosen
            // resource name.
            FXUpgradePart += "_Duplicated";
        }
        // mEffect is overwritten on each call, so it holds only the most recently spawned effect.
        mEffect = ObjectPool.Spawn(FXUpgradePart);
        mEffect.transform.SetParent(slotCollection[position - 1].transform);
        mEffect.transform.ResetToDefaultValue();
        return mEffect;
    }
}
