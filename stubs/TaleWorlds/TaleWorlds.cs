// Stand-in for the game's assemblies: only the members that the mod and the start call.
using System.Collections.Generic;
using TaleWorlds.Core;

namespace TaleWorlds.Core
{
    public class ItemCategory
    {
    }

    public class ItemObject
    {
        public string StringId;
        public ItemCategory ItemCategory;
        public int Value;
    }

    public struct EquipmentElement
    {
        public ItemObject Item;
        public int ItemValue => Item.Value;
    }

    public struct ItemRosterElement
    {
        public EquipmentElement EquipmentElement;
        public int Amount;
    }
}

namespace TaleWorlds.CampaignSystem
{
    public class ItemRoster : List<ItemRosterElement>
    {
        public ItemRosterElement[] GetCopyOfAllElements() => ToArray();

        public void AddToCounts(ItemRosterElement rosterElement, int number, bool removeDepleted)
        {
            // An item not in the roster gives index -1 and throws here, unlike the game's roster,
            // which adds it as a new entry.
            int index = FindIndex(e => e.EquipmentElement.Item == rosterElement.EquipmentElement.Item);
            ItemRosterElement entry = this[index];
            entry.Amount += number;
            if (entry.Amount <= 0 && removeDepleted)
                RemoveAt(index);
            else
                this[index] = entry;
        }
    }

    public class PartyBase
    {
        public ItemRoster ItemRoster = new ItemRoster();
    }

    public class PartyScreenLogic
    {
        public PartyBase RightOwnerParty = new PartyBase();

        public void RemoveItemFromItemRoster(ItemCategory itemCategory, int numOfItems)
        {
            foreach (ItemRosterElement el in RightOwnerParty.ItemRoster.ToArray())
            {
                if (numOfItems > 0 && el.EquipmentElement.Item.ItemCategory == itemCategory)
                {
                    int amount = System.Math.Min(numOfItems, el.Amount);
                    RightOwnerParty.ItemRoster.AddToCounts(el, -amount, true);
                    numOfItems -= amount;
                }
            }
        }
    }
}

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected internal virtual void OnSubModuleLoad()
        {
        }
    }
}
