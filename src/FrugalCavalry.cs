/*
 * Applies this assembly's Harmony patches when the module loads, and replaces the party screen's
 * removal of items by category so the cheapest matching items in the right-hand party's roster go
 * first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HarmonyLib;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace FrugalCavalry
{
    internal class FrugalCavalryModule : MBSubModuleBase
    {
        protected override void OnSubModuleLoad()
        {
            base.OnSubModuleLoad();

            try
            {
                Harmony harmony = new Harmony("com.cybelia.bannerlord.frugalcavalry");

                harmony.PatchAll();
            }
            catch (Exception e)
            {
                // Patch failures are shown in a message box rather than thrown, so loading
                // continues.
                MessageBox.Show($"Failed to apply the FrugalCavalry patch:\n{e.Message}\n{e.InnerException?.Message}");
            }
        }
    }

    [HarmonyPatch(typeof(PartyScreenLogic), "RemoveItemFromItemRoster")]
    internal class PatchPartyScreenLogic
    {
        public static bool Prefix(PartyScreenLogic __instance, ItemCategory itemCategory, int numOfItems)
        {
            int toRemove = numOfItems;
            ItemRosterElement[] elements = __instance.RightOwnerParty.ItemRoster.GetCopyOfAllElements();
            int copyLength = __instance.RightOwnerParty.ItemRoster.Count;

            ItemRosterElement[] copy = new ItemRosterElement[copyLength];

            Array.Copy(elements, 0, copy, 0, copyLength);

            // Sorting a separate copy by ascending item value puts cheaper stacks first, and the
            // roster changes below don't disturb the loop.
            Array.Sort(copy, (left, right) => left.EquipmentElement.ItemValue.CompareTo(right.EquipmentElement.ItemValue));

            foreach (ItemRosterElement el in copy)
            {
                if (el.EquipmentElement.Item?.ItemCategory == itemCategory)
                {
                    // Takes what this stack holds, up to what is still needed: needing 5 from a
                    // stack of 3 removes 3 and leaves 2 for later stacks.
                    int amountToRemove = Math.Min(toRemove, el.Amount);

                    __instance.RightOwnerParty.ItemRoster.AddToCounts(el, -amountToRemove, true);

                    toRemove -= amountToRemove;

                    if (toRemove == 0)
                    {
                        break;
                    }
                }
            }

            // Returning false makes Harmony skip the game's own method.
            return false;
        }
    }
}
