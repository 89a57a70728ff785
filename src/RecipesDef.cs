/*
 * Registers the mod's production recipes with the game's prototype registry. RegisterData runs a
 * fixed sequence of RecipeProtoBuilder chains. Each chain starts with a display name, a recipe id
 * and the id of the machine that runs it. It then adds input quantities, a cycle duration, outputs
 * with an optional port string and sometimes a power multiplier, and ends with BuildAndAdd. Most
 * recipes run on ComprehensiveAssembler, but condom processing uses ComprehensiveProductionPlant
 * and discharge uses jdc. Several recipes feed one another, forming chains such as rubber through
 * to penicillin and a battery charge and discharge loop.
 */
using Mafi;
using Mafi.Base;
using Mafi.Core.Entities.Static.Layout;
using Mafi.Core.Factory.Machines;
using Mafi.Core.Factory.Recipes;
using Mafi.Core.Mods;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Localization;
using Mafi.Core.Game;
using Mafi.Collections;
using static Mafi.Core.Factory.Recipes.RecipeProto;


namespace ComprehensiveFactoryMod;

/// <summary>
/// Implements IModData so that RegisterData can be handed a ProtoRegistrator. The class holds no
/// fields, so every registered recipe comes from the literal quantities, durations and ids written
/// inside that one method, and changing a recipe means editing its chain there.
/// </summary>
internal class RecipesDef : IModData
{
    /// <summary>
    /// Some chains depend on others. Condom (5 rubber and 2 heavy oil per 45 s) becomes CondomB at
    /// 10 to 50 per 30 s, so the 150 CondomB one penicillin cycle needs take 3 processing cycles,
    /// or 30 Condom. Asphalt takes 4 heavy oil and returns 2, a net draw of 2 per slab, and each
    /// radium needs 5 slabs. In the battery loop, discharging 100 batteries gives 95 depleted ones
    /// plus 100 PowsDUI, while recharging needs 100 depleted to return 95, so each full pass
    /// shrinks the battery stock.
    /// </summary>
    public void RegisterData(ProtoRegistrator registrator)
    {

        // 避孕套处理
        registrator.RecipeProtoBuilder
            .Start("避孕套处理", FactoryLIDs.Recipes.CondomProcessingRecipe, FactoryLIDs.Machines.ComprehensiveProductionPlant)
            .AddInput(10, CondomProduct.Condom)
                .SetDuration(30.Seconds())
            .AddOutput(50, CondomProductB.CondomB, "B")
            .BuildAndAdd();

        // 沥青生产
        registrator.RecipeProtoBuilder.Start("沥青生产", FactoryLIDs.Recipes.AsphaltSlabRecipe, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(4, Mafi.Base.Ids.Products.HeavyOil)//输入4重油  
            .AddInput(12, Mafi.Base.Ids.Products.SteamHi)//输入12水蒸气
            .SetDuration(60.Seconds())
            .AddOutput(1, AsphaltSlabProduct.AsphaltSlab, "X")
            .AddOutput(2, Mafi.Base.Ids.Products.HeavyOil, "Y@") //输出2重油
            .BuildAndAdd();

        // 避孕套生产
        registrator.RecipeProtoBuilder.Start("避孕套生产", FactoryLIDs.Recipes.CondomProductionRecipe, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Rubber)//输入5橡胶    
            .AddInput(2, Mafi.Base.Ids.Products.HeavyOil)//输入2重油
            .SetDuration(45.Seconds())
            .AddOutput(1, CondomProduct.Condom, "X")
                    .BuildAndAdd();


        // 青霉素G合成
        registrator.RecipeProtoBuilder.Start("青霉素G合成", FactoryLIDs.Recipes.PenicillinGRecipe, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(2, RadiumProduct.Radium)//输入2镭
            .AddInput(150, CondomProductB.CondomB)//输入150CondomB
            .SetDuration(90.Seconds())
            .AddOutput(6, PenicillinGProduct.PenicillinG, "X")//输出6青霉素PenicillinGProduct
            .BuildAndAdd();

        // 镭生产
        registrator.RecipeProtoBuilder.Start("镭生产", FactoryLIDs.Recipes.RadiumProductionRecipe, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, AsphaltSlabProduct.AsphaltSlab)//输入5沥青  
            .SetDuration(120.Seconds())
            .AddOutput(1, RadiumProduct.Radium, "X")//输出镭
            .BuildAndAdd();

        // 垃圾转化土豆
        registrator.RecipeProtoBuilder.Start("垃圾转化土豆", FactoryLIDs.Recipes.WasteToPotatoRecipe, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(40, Mafi.Base.Ids.Products.Waste)//输入40废物
            .AddInput(10, Mafi.Base.Ids.Products.Dirt)//输入10泥土
            .SetDuration(30.Seconds())
            .AddOutput(6, Mafi.Base.Ids.Products.Potato, "V")//输出6土豆
            .BuildAndAdd();

        // 垃圾加水转化土豆
        registrator.RecipeProtoBuilder.Start("垃圾加水转化土豆", FactoryLIDs.Recipes.WaterToPotatoRecipe, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(20, Mafi.Base.Ids.Products.Waste)//输入20废物
            .AddInput(5, Mafi.Base.Ids.Products.Water)//输入5水
            .SetDuration(30.Seconds())
            .AddOutput(8, Mafi.Base.Ids.Products.Potato, "V")//输出8土豆
            .BuildAndAdd();

        // 简易铁轨零件
        registrator.RecipeProtoBuilder.Start("简易铁轨零件", FactoryLIDs.Recipes.easyRailParts, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.ConcreteSlab)
            .AddInput(5, Mafi.Base.Ids.Products.Iron)
            .SetDuration(10.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.RailParts, "WX")
            .BuildAndAdd();

        // 研究实验室1
        registrator.RecipeProtoBuilder.Start("研究实验室1", FactoryLIDs.Recipes.RLab1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Electronics)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.LabEquipment, "WX")
            .BuildAndAdd();

        // 硫磺燃烧
        registrator.RecipeProtoBuilder.Start("硫磺燃烧", FactoryLIDs.Recipes.SulfurBurn, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(50, Mafi.Base.Ids.Products.Sulfur)
            .SetDuration(5.Seconds())
            .AddOutput(100, Mafi.Base.Ids.Products.SteamHi, "Y")
            .AddOutput(10, Mafi.Base.Ids.Products.Exhaust, "Z")
            .BuildAndAdd();

        // 简易燃料
        registrator.RecipeProtoBuilder.Start("简易燃料", FactoryLIDs.Recipes.EasyFuel, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.CrudeOil)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.Diesel, "YZ")
            .BuildAndAdd();

        // 我的砖块
        registrator.RecipeProtoBuilder.Start("我的砖块", FactoryLIDs.Recipes.MyBricks, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Dirt)
            .AddInput(5, Mafi.Base.Ids.Products.Cement)
            .AddInput(5, Mafi.Base.Ids.Products.Water, "HF")
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.ConcreteSlab, "WX")
            .BuildAndAdd();

        // 燃气1
        registrator.RecipeProtoBuilder.Start("燃气1", FactoryLIDs.Recipes.FuelGas1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Dirt)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.FuelGas, "YZ")
            .BuildAndAdd();

        // 电子元件T1
        registrator.RecipeProtoBuilder.Start("电子元件T1", FactoryLIDs.Recipes.Electronics1C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Iron)
            .AddInput(5, Mafi.Base.Ids.Products.Copper)
            .SetDuration(10.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.Electronics, "WX")
            .BuildAndAdd();

        // 机械零件1
        registrator.RecipeProtoBuilder.Start("机械零件1", FactoryLIDs.Recipes.MechanicalParts1C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Copper)
            .SetDurationSeconds(5)
            .AddOutput(10, Mafi.Base.Ids.Products.MechanicalParts, "WX")
            .BuildAndAdd();

        // 车辆零件T1
        registrator.RecipeProtoBuilder.Start("车辆零件T1", FactoryLIDs.Recipes.VehiclePartsT1C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Iron)
            .AddInput(5, Mafi.Base.Ids.Products.MechanicalParts)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.VehicleParts, "WX")
            .BuildAndAdd();

        // 建筑零件3
        registrator.RecipeProtoBuilder.Start("建筑零件3", FactoryLIDs.Recipes.ConstructionParts3C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.ConstructionParts2)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.ConstructionParts3, "WX")
            .BuildAndAdd();

        // 建筑零件2
        registrator.RecipeProtoBuilder.Start("建筑零件2", FactoryLIDs.Recipes.ConstructionParts2C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.ConstructionParts)
            .AddInput(5, Mafi.Base.Ids.Products.MechanicalParts)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.ConstructionParts2, "WX")
            .BuildAndAdd();

        // 建筑零件1
        registrator.RecipeProtoBuilder.Start("建筑零件1", FactoryLIDs.Recipes.ConstructionParts1C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Iron)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.ConstructionParts, "WX")
            .BuildAndAdd();

        // 简易肥料T2
        registrator.RecipeProtoBuilder.Start("简易肥料T2", FactoryLIDs.Recipes.EasyFertilizer2, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Dirt)
            .AddInput(5, Mafi.Base.Ids.Products.FertilizerOrganic, "HF")
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.FertilizerChemical, "YZ")
            .BuildAndAdd();

        // 简易肥料
        registrator.RecipeProtoBuilder.Start("简易肥料", FactoryLIDs.Recipes.EasyFertilizer1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Dirt)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.FertilizerOrganic, "YZ")
            .BuildAndAdd();

        // 石脑油1
        registrator.RecipeProtoBuilder.Start("石脑油1", FactoryLIDs.Recipes.Naphtha1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.LightOil)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.Naphtha, "YZ")
            .BuildAndAdd();

        // 硫酸1
        registrator.RecipeProtoBuilder.Start("硫酸1", FactoryLIDs.Recipes.SulfuricAcid1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Sulfur)
            .AddInput(5, Mafi.Base.Ids.Products.Water)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.Acid, "YZ")
            .BuildAndAdd();

        // 氨水1
        registrator.RecipeProtoBuilder.Start("氨水1", FactoryLIDs.Recipes.Amonia1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Water)
            .AddInput(5, Mafi.Base.Ids.Products.Sulfur)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.Ammonia, "YZ")
            .BuildAndAdd();

        // 研究实验室2
        registrator.RecipeProtoBuilder.Start("研究实验室2", FactoryLIDs.Recipes.ResearchLab2C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.LabEquipment)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.LabEquipment2, "WX")
            .BuildAndAdd();

        // 车辆零件T2
        registrator.RecipeProtoBuilder.Start("车辆零件T2", FactoryLIDs.Recipes.VehiclePartsT2C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.VehicleParts)
            .AddInput(5, Mafi.Base.Ids.Products.Steel)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.VehicleParts2, "WX")
            .BuildAndAdd();

        // 车辆零件T3
        registrator.RecipeProtoBuilder.Start("车辆零件T3", FactoryLIDs.Recipes.VehiclePartsT3C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.VehicleParts2)
            .AddInput(5, Mafi.Base.Ids.Products.Steel)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.VehicleParts3, "WX")
            .BuildAndAdd();

        // 建筑零件4
        registrator.RecipeProtoBuilder.Start("建筑零件4", FactoryLIDs.Recipes.ConstructionParts4C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.ConstructionParts3)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.ConstructionParts4, "WX")
            .BuildAndAdd();

        // 研究实验室3
        registrator.RecipeProtoBuilder.Start("研究实验室3", FactoryLIDs.Recipes.ResearchLab3C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.LabEquipment2)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.LabEquipment3, "WX")
            .BuildAndAdd();

        // 简易硫磺
        registrator.RecipeProtoBuilder.Start("简易硫磺", FactoryLIDs.Recipes.EasySulfur, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(50, Mafi.Base.Ids.Products.Coal)
            .AddInput(50, Mafi.Base.Ids.Products.Brine)
            .SetDurationSeconds(5)
            .AddOutput(20, Mafi.Base.Ids.Products.Sulfur)
            .BuildAndAdd();

        // 简易肥料T3
        registrator.RecipeProtoBuilder.Start("简易肥料T3", FactoryLIDs.Recipes.EasyFertilizerT3C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.FertilizerOrganic)
            .AddInput(5, Mafi.Base.Ids.Products.FertilizerChemical)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.FertilizerChemical2, "YZ")
            .BuildAndAdd();

        // 酸性水回收1
        registrator.RecipeProtoBuilder.Start("酸性水回收1", FactoryLIDs.Recipes.SourWater1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.SourWater)
            .SetDuration(5.Seconds())
            .AddOutput(20, Mafi.Base.Ids.Products.Water, "YZ")
            .BuildAndAdd();

        // 研究实验室4
        registrator.RecipeProtoBuilder.Start("研究实验室4", FactoryLIDs.Recipes.ResearchLab4C, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.LabEquipment3)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.LabEquipment4, "WX")
            .BuildAndAdd();

        // 简易水泥
        registrator.RecipeProtoBuilder.Start("简易水泥", FactoryLIDs.Recipes.Cement1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.Limestone)
            .AddInput(5, Mafi.Base.Ids.Products.Rock)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.Cement, "WX")
            .BuildAndAdd();

        // 优质乙醇
        registrator.RecipeProtoBuilder.Start("优质乙醇", FactoryLIDs.Recipes.Ethanol1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(5, Mafi.Base.Ids.Products.CarbonDioxide)
            .AddInput(5, Mafi.Base.Ids.Products.CornMash)
            .SetDuration(5.Seconds())
            .AddOutput(10, Mafi.Base.Ids.Products.Ethanol, "YZ")
            .BuildAndAdd();

        // 废气回收1
        registrator.RecipeProtoBuilder.Start("废气回收1", FactoryLIDs.Recipes.Exhaust1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(8, Mafi.Base.Ids.Products.Exhaust)
                .SetDuration(2.Seconds())
            .AddOutput(5, Mafi.Base.Ids.Products.Coal)
            .BuildAndAdd();

        // 轻油转重油
        registrator.RecipeProtoBuilder.Start("轻油转重油", FactoryLIDs.Recipes.LightOil1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(8, Mafi.Base.Ids.Products.LightOil)
                .SetDuration(2.Seconds())
            .AddOutput(5, Mafi.Base.Ids.Products.HeavyOil)
            .BuildAndAdd();

        // 废弃物转饲料
        registrator.RecipeProtoBuilder.Start("废弃物转饲料", FactoryLIDs.Recipes.WasteToAnimalFeed, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(100, Mafi.Base.Ids.Products.Waste)
                .SetDuration(3.Seconds())
            .AddOutput(18, Mafi.Base.Ids.Products.AnimalFeed)
            .BuildAndAdd();

        // 电池组生产
        registrator.RecipeProtoBuilder.Start("电池组生产", FactoryLIDs.Recipes.batteryDUI, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(1, Mafi.Base.Ids.Products.Copper)//输入1铜
            .AddInput(3, Mafi.Base.Ids.Products.Coal)//输入3煤
            .SetDuration(6.Seconds())//通过加速器后的实际耗时
            .AddOutput(1, battery.batteryDUI, "X")
            .SetPowerMultiplier(400.Percent())			// 设置机器的功率倍率，增加此配方的能源消耗
            .BuildAndAdd();

        // 氢电池组生产
        registrator.RecipeProtoBuilder.Start("氢电池组生产", FactoryLIDs.Recipes.batteryDUI1, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(1, Mafi.Base.Ids.Products.Hydrogen)//输入1氢气
            .AddInput(3, Mafi.Base.Ids.Products.Graphite)//输入3石墨
            .SetDuration(6.Seconds())//通过加速器后的实际耗时
            .SetPowerMultiplier(400.Percent())			// 设置机器的功率倍率，增加此配方的能源消耗
            .AddOutput(1, battery.batteryDUI, "X")
            .BuildAndAdd();

        // 燃料电池组生产
        registrator.RecipeProtoBuilder.Start("燃料电池组生产", FactoryLIDs.Recipes.batteryDUI2, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(10, Mafi.Base.Ids.Products.FuelGas)//输入10燃气
            .SetDuration(6.Seconds())//通过加速器后的实际耗时
            .AddOutput(1, battery.batteryDUI, "X")
            .SetPowerMultiplier(400.Percent())			// 设置机器的功率倍率，增加此配方的能源消耗
            .BuildAndAdd();

        // 旧电池充电
        registrator.RecipeProtoBuilder.Start("旧电池充电", FactoryLIDs.Recipes.batteryDUI4, FactoryLIDs.Machines.ComprehensiveAssembler)
            .AddInput(100, Jbattery.JbatteryDUI)//输入100JbatteryDUI
            .SetDuration(60.Seconds())//通过加速器后的实际耗时
            .AddOutput(95, battery.batteryDUI, "X")//输出95battery
            .AddOutput(5, Mafi.Base.Ids.Products.Recyclables)
            .SetPowerMultiplier(400.Percent())			// 设置机器的功率倍率，增加此配方的能源消耗
            .BuildAndAdd();

        // 放电
        registrator.RecipeProtoBuilder.Start("放电", FactoryLIDs.Recipes.batteryDUI3, FactoryLIDs.Machines.jdc)
            .AddInput(100, battery.batteryDUI)//输入100battery
            .SetDuration(60.Seconds())//通过加速器后的实际耗时
            .AddOutput(95, Jbattery.JbatteryDUI, "X")//输出95JbatteryDUI
            .AddOutput(100, Pows.PowsDUI, "W")//输出100电
            .SetPowerMultiplier(100.Percent())			// 设置机器的功率倍率
            .BuildAndAdd();
    }
}
