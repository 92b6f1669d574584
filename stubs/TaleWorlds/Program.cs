// Stand-in for the game's start: loads the mod and runs the party screen's removal on a roster.
// Usage: TaleWorlds.exe <category>:<number> <category>:<item>:<value>:<amount>...
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

/// <summary>
/// Caches one category per name so that items and the removal, given first, match by reference;
/// then prints each remaining item's id and amount.
/// </summary>
internal static class Program
{
    private static void Main(string[] args)
    {
        string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FrugalCavalry.dll");
        Type type = Assembly.LoadFrom(dll).GetType("FrugalCavalry.FrugalCavalryModule");
        ((MBSubModuleBase)Activator.CreateInstance(type, true)).OnSubModuleLoad();

        var categories = new Dictionary<string, ItemCategory>();
        Func<string, ItemCategory> category = name =>
            categories.TryGetValue(name, out var c) ? c : categories[name] = new ItemCategory();
        var logic = new PartyScreenLogic();
        for (int i = 1; i < args.Length; i++)
        {
            string[] f = args[i].Split(':');
            var item = new ItemObject { ItemCategory = category(f[0]), StringId = f[1], Value = int.Parse(f[2]) };
            logic.RightOwnerParty.ItemRoster.Add(new ItemRosterElement
                { EquipmentElement = new EquipmentElement { Item = item }, Amount = int.Parse(f[3]) });
        }

        string[] removal = args[0].Split(':');
        logic.RemoveItemFromItemRoster(category(removal[0]), int.Parse(removal[1]));
        foreach (ItemRosterElement el in logic.RightOwnerParty.ItemRoster)
            Console.WriteLine($"{el.EquipmentElement.Item.StringId} {el.Amount}");
    }
}
