/*
 * Holds the identifiers that the mod's registration code uses for its buildings, machines, recipes
 * and one research node, grouped in nested classes so callers write paths like
 * FactoryLIDs.Recipes.EasyFuel. Each value is a static readonly field created once, when its class
 * is first touched, and every user shares that same ID. Where nameof is passed, the ID text
 * follows the field name, so renaming the field changes the ID. Where a string literal is passed,
 * the field can be renamed freely but the literal must stay.
 */
using Mafi.Base;
using Mafi.Core.Entities.Static;
using Mafi.Core.Factory.Machines;
using Mafi.Core.Factory.Recipes;
using Mafi.Core.Research;

namespace ComprehensiveFactoryMod
{
    public static partial class FactoryLIDs
    {
        public static partial class Buildings
        {
            /// <summary>
            /// These two building IDs come straight from the ID constructor rather than an Ids
            /// helper, so their text is exactly the literal given.
            /// </summary>
            public static readonly StaticEntityProto.ID TradingNeed = new StaticEntityProto.ID("TradingNeed");

            public static readonly StaticEntityProto.ID TradingPlace = new StaticEntityProto.ID("TradingPlace");
        }

        public static partial class Machines
        {
            /// <summary>
            /// Machine IDs go through Ids.Machines.CreateId, which receives the field name through
            /// nameof.
            /// </summary>
            public static readonly MachineProto.ID ComprehensiveAssembler = Ids.Machines.CreateId(nameof(ComprehensiveAssembler));

            public static readonly MachineProto.ID jdc = Ids.Machines.CreateId(nameof(jdc));
        }

        public class Recipes
        {
            public static readonly RecipeProto.ID VehiclePartsRecipe = Ids.Recipes.CreateId(nameof(VehiclePartsRecipe));


            public static readonly RecipeProto.ID AsphaltSlabRecipe = Ids.Recipes.CreateId(nameof(AsphaltSlabRecipe));

            public static readonly RecipeProto.ID CondomProcessingRecipe = Ids.Recipes.CreateId(nameof(CondomProcessingRecipe));

            public static readonly RecipeProto.ID CondomProductionRecipe = Ids.Recipes.CreateId(nameof(CondomProductionRecipe));

            public static readonly RecipeProto.ID PenicillinGRecipe = Ids.Recipes.CreateId(nameof(PenicillinGRecipe));

            public static readonly RecipeProto.ID RadiumProductionRecipe = Ids.Recipes.CreateId(nameof(RadiumProductionRecipe));

            public static readonly RecipeProto.ID WasteToPotatoRecipe = Ids.Recipes.CreateId(nameof(WasteToPotatoRecipe));

            public static readonly RecipeProto.ID WaterToPotatoRecipe = Ids.Recipes.CreateId(nameof(WaterToPotatoRecipe));

            /// <summary>
            /// From here on, several fields differ from the text their ID is created from.
            /// easyRailParts uses EasyRailParts, RLab1 uses ResearchLab1, Electronics1C uses
            /// ElectronicsT1 and MechanicalParts1C uses MechanicalParts1, so lookups must use the
            /// literal, not the field name.
            /// </summary>
            public static readonly RecipeProto.ID easyRailParts = Ids.Recipes.CreateId("EasyRailParts");
            
			public static readonly RecipeProto.ID ScrapToIron = Ids.Recipes.CreateId(nameof(ScrapToIron));


            public static readonly RecipeProto.ID RLab1 = Ids.Recipes.CreateId("ResearchLab1");

     
            public static readonly RecipeProto.ID SulfurBurn = Ids.Recipes.CreateId(nameof(SulfurBurn));
            
            public static readonly RecipeProto.ID EasyFuel = Ids.Recipes.CreateId(nameof(EasyFuel));
            
            public static readonly RecipeProto.ID MyBricks = Ids.Recipes.CreateId(nameof(MyBricks));
            
            public static readonly RecipeProto.ID FuelGas1 = Ids.Recipes.CreateId(nameof(FuelGas1));
            
            public static readonly RecipeProto.ID Electronics1C = Ids.Recipes.CreateId("ElectronicsT1");

            public static readonly RecipeProto.ID MechanicalParts1C = Ids.Recipes.CreateId("MechanicalParts1");

            public static readonly RecipeProto.ID VehiclePartsT1C = Ids.Recipes.CreateId(nameof(VehiclePartsT1C));

            public static readonly RecipeProto.ID ConstructionParts3C = Ids.Recipes.CreateId(nameof(ConstructionParts3C));

            /// <summary>
            /// This one is created from ConstructionPart2C, without the s, while the 1C, 3C and 4C
            /// neighbours use nameof and keep the full field name.
            /// </summary>
            public static readonly RecipeProto.ID ConstructionParts2C = Ids.Recipes.CreateId("ConstructionPart2C");

            public static readonly RecipeProto.ID ConstructionParts1C = Ids.Recipes.CreateId(nameof(ConstructionParts1C));
        
            /// <summary>
            /// The three fertilizer texts follow no single pattern (EasyFertilizerT2,
            /// EasyFertilizer, EasyFertilizer3), so the tier in a field name and in its text can
            /// differ in form.
            /// </summary>
            public static readonly RecipeProto.ID EasyFertilizer2 = Ids.Recipes.CreateId("EasyFertilizerT2");

            public static readonly RecipeProto.ID EasyFertilizer1 = Ids.Recipes.CreateId("EasyFertilizer");

            public static readonly RecipeProto.ID EasyFertilizerT3C = Ids.Recipes.CreateId("EasyFertilizer3");

            public static readonly RecipeProto.ID Naphtha1 = Ids.Recipes.CreateId(nameof(Naphtha1));

            public static readonly RecipeProto.ID SulfuricAcid1 = Ids.Recipes.CreateId(nameof(SulfuricAcid1));

            public static readonly RecipeProto.ID Amonia1 = Ids.Recipes.CreateId(nameof(Amonia1));

            public static readonly RecipeProto.ID EasySulfur = Ids.Recipes.CreateId(nameof(EasySulfur));

            /// <summary>
            /// SourWater1 is created from UsefulSourWater, and Ethanol1 below from BetterEthanol.
            /// </summary>
            public static readonly RecipeProto.ID SourWater1 = Ids.Recipes.CreateId("UsefulSourWater");





            public static readonly RecipeProto.ID Ethanol1 = Ids.Recipes.CreateId("BetterEthanol");

            public static readonly RecipeProto.ID ResearchLab2C = Ids.Recipes.CreateId(nameof(ResearchLab2C));

            /// <summary>
            /// ResearchLab3C and ResearchLab4C drop the C in their text, while ResearchLab2C keeps
            /// it through nameof.
            /// </summary>
            public static readonly RecipeProto.ID ResearchLab3C = Ids.Recipes.CreateId("ResearchLab3");

            public static readonly RecipeProto.ID ResearchLab4C = Ids.Recipes.CreateId("ResearchLab4");






            public static readonly RecipeProto.ID VehiclePartsT2C = Ids.Recipes.CreateId(nameof(VehiclePartsT2C));

            public static readonly RecipeProto.ID VehiclePartsT3C = Ids.Recipes.CreateId(nameof(VehiclePartsT3C));

            public static readonly RecipeProto.ID ConstructionParts4C = Ids.Recipes.CreateId(nameof(ConstructionParts4C));
            
            public static readonly RecipeProto.ID Cement1 = Ids.Recipes.CreateId("EasyCement");

            /// <summary>
            /// The text is ExaustRecycling1, spelled as written here, and it must be matched
            /// exactly wherever this recipe is looked up.
            /// </summary>
            public static readonly RecipeProto.ID Exhaust1 = Ids.Recipes.CreateId("ExaustRecycling1");

            public static readonly RecipeProto.ID WasteToAnimalFeed = Ids.Recipes.CreateId(nameof(WasteToAnimalFeed));

            public static readonly RecipeProto.ID LightOil1 = Ids.Recipes.CreateId(nameof(LightOil1));

            //易用电池组
            public static readonly RecipeProto.ID batteryDUI = Ids.Recipes.CreateId("batteryDUIRecipe"); // 与产品 batteryDUI 的 ID 区分
            /// <summary>
            /// These four tiers use nameof, giving the texts batteryDUI1 to batteryDUI4, none of
            /// which equals the batteryDUIRecipe text above.
            /// </summary>
            public static readonly RecipeProto.ID batteryDUI1 = Ids.Recipes.CreateId(nameof(batteryDUI1));
            public static readonly RecipeProto.ID batteryDUI2 = Ids.Recipes.CreateId(nameof(batteryDUI2));
            public static readonly RecipeProto.ID batteryDUI3 = Ids.Recipes.CreateId(nameof(batteryDUI3));
            public static readonly RecipeProto.ID batteryDUI4 = Ids.Recipes.CreateId(nameof(batteryDUI4));

        
        }

        public class Research
        {
            /// <summary>
            /// This is the only research ID, and its literal equals the field name, so it acts as
            /// nameof would.
            /// </summary>
            public static readonly ResearchNodeProto.ID ComprehensiveAssemblyResearch = 
                Ids.Research.CreateId("ComprehensiveAssemblyResearch");
        }
    }
}
