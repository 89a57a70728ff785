// 示例：通过替身用本模组开始（或读取）一局游戏，打印模组注册的原型，最后保存
// 用法：dotnet run --project example -- <存档路径>
using System;
using System.IO;
using System.Linq;
using ComprehensiveFactoryMod;
using Mafi.Core.Buildings.FuelStations;
using Mafi.Core.Buildings.RainwaterHarvesters;
using Mafi.Core.Buildings.VehicleDepots;
using Mafi.Core.Factory.Machines;
using Mafi.Core.Factory.Recipes;
using Mafi.Core.Game;
using Mafi.Core.Population;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Research;
using Mafi.Core.Trains;
using Mafi.Core.Vehicles.Excavators;
using Mafi.Core.Vehicles.Trucks;

// Loads the game from the save path when that file exists and otherwise starts a new one with the
// mod. It then prints one line for each prototype the mod registered, with details chosen by the
// prototype's type, and prints the disease of the resolved trigger. Finally it writes the game
// back to the same path. The path is the first argument, or game.sav in the working directory when
// no argument is given.
string savePath = args.Length > 0 ? args[0] : "game.sav";
ModdedGame game;
if (File.Exists(savePath))
{
    using FileStream save = File.OpenRead(savePath);
    game = ModdedGame.Load(save);
}
else
{
    game = ModdedGame.StartNew();
}

string Items(RecipeProto.Item[] items) => string.Join(" + ", items.Select(i => $"{i.Quantity} {i.Product.Id}"));
// Joins the ids of every depot whose BuildableEntities contains the vehicle, so a vehicle that no
// depot builds prints an empty list.
string Depots(Proto vehicle) => string.Join(",", game.ProtosDb.All<VehicleDepotProto>().Where(d => d.BuildableEntities.Contains(vehicle)).Select(d => d.Id));

foreach (Proto proto in game.ModProtos)
{
    // Prototypes of any type not matched below print with empty details after their type, id and
    // name.
    string details = proto switch
    {
        RecipeProto r => $"@{r.Machine.Id}: {Items(r.Inputs.ToArray())} -> {Items(r.Outputs.ToArray())}",
        MachineProto m => $"{m.ElectricityConsumed.Kw}kW, {m.Recipes.Count} 个配方, 布局 {string.Join(" | ", m.Layout.Rows)}",
        ResearchNodeProto n => "解锁 " + string.Join(",", n.Unlocks.Select(u => u.Id)),
        TruckProto t => $"容量 {t.Capacity}, 燃料罐 {t.FuelTank.Capacity} {t.FuelTank.Product.Id} {t.FuelTank.Duration.Minutes}分钟, 车库 {Depots(t)}",
        ExcavatorProto e => $"容量 {e.Capacity}, 燃料罐 {e.FuelTank.Capacity} {e.FuelTank.Product.Id}, 车库 {Depots(e)}",
        LocomotiveProto l => $"燃料罐 {l.FuelTank.Capacity} {l.FuelTank.Product.Id}, {l.MaxSpeedKmh} km/h",
        FuelStationProto f => $"燃料 {f.FuelProduct.Id}, 容量 {f.Capacity}, 每车最多 {f.MaxTransferQuantityPerVehicle}",
        TrainStationFuelProto s => "补给 " + string.Join(",", s.Fuels.Select(q => $"{q.Quantity} {q.Product.Id}")),
        RainwaterHarvesterProto h => $"{h.Strings.DescShort}, 容量 {h.Capacity}, 每天 {h.WaterCollectedPerDay} {h.WaterProto.Id}, " +
            $"{h.PrefabPath}, {h.IconPath}, 布局 {string.Join(" | ", h.Layout.Rows)}, 参数 {string.Join(",", h.Params.Select(p => p.GetType().Name))}",
        _ => "",
    };
    Console.WriteLine($"{proto.GetType().Name} {proto.Id} {proto.Strings.Name} {details}");
}

DiseaseProto disease = game.Resolver.Resolve<IDiseaseTrigger>().Disease;
Console.WriteLine($"疾病触发器: {disease.Id} {disease.Strings.Name}");

// File.Create truncates an existing save, so the loaded file is replaced by what Save writes.
using (FileStream output = File.Create(savePath))
{
    game.Save(output);
}
Console.WriteLine("已保存: " + savePath);
