/*
 * Registers an advanced rainwater harvester building whose name, description, capacity, daily
 * water amount, prefab and icon paths, and layout rows all come from functions in a native library
 * rather than from C# literals. RegisterData calls those functions and copies each returned ANSI
 * string into a managed string. It then turns the native layout array into a string array and
 * passes everything to the game's rainwater harvester builder. Finally it hands the layout block
 * back to the native side. The order matters: every layout row must be copied before
 * FreeLayoutMemory runs.
 */
using System;
using System.Runtime.InteropServices;
using Mafi;
using Mafi.Core.Mods;
using Mafi.Base;
using Mafi.Core;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core.Prototypes;
using Mafi.Core.Entities;
using Mafi.Core.Entities.Static;
using Mafi.Core.Buildings.RainwaterHarvesters;

namespace ComprehensiveFactoryMod
{
    /// 高级雨水收集器数据类
    /// 包含原型定义和动态注册逻辑
    public class AdvancedRainwaterHarvesterData : IModData
    {
        /// <summary>
        /// Each native entry point uses the Cdecl convention, and the IntPtr results are read below
        /// as null-terminated ANSI strings with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetCopyright();
        
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetModName();
        
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetModDescription();
        
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GetCapacity();
        
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetWaterPerDay();
        
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetPrefabPath();
        
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr GetIconPath();
        
        /// <summary>
        /// GenerateLayout reports a pointer to an array of native string pointers and the count of
        /// entries in it. FreeLayoutMemory takes that same pointer and count back.
        /// </summary>
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void GenerateLayout(out IntPtr layoutPtr, out int length);
        
        [DllImport("ProtectedData.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void FreeLayoutMemory(IntPtr layoutPtr, int length);
        /// 注册建筑物数据
        /// @param registrator 原型注册器
        public void RegisterData(ProtoRegistrator registrator)
        {
            string modName = Marshal.PtrToStringAnsi(GetModName());
            string modDescription = Marshal.PtrToStringAnsi(GetModDescription());
            string copyrightInfo = Marshal.PtrToStringAnsi(GetCopyright()); // 版权信息，不需要使用但要获取
            int capacity = GetCapacity();
            double waterPerDay = GetWaterPerDay();
            string prefabPath = Marshal.PtrToStringAnsi(GetPrefabPath());
            string iconPath = Marshal.PtrToStringAnsi(GetIconPath());
            
            // 获取布局数据
            IntPtr layoutPtr;
            int layoutLength;
            // layoutLength becomes the number of layout rows, so a count of zero yields an empty
            // layout array.
            GenerateLayout(out layoutPtr, out layoutLength);
            
            // 转换布局为字符串数组
            string[] layout = new string[layoutLength];
            for (int i = 0; i < layoutLength; i++)
            {
                // Entries are pointer-sized, so row i is read at byte offset i * IntPtr.Size; for
                // example, row 2 in a 64-bit process is read at offset 16.
                IntPtr strPtr = Marshal.ReadIntPtr(layoutPtr, i * IntPtr.Size);
                // PtrToStringAnsi copies the characters into a new managed string, so these rows
                // remain usable after the native block is released at the end.
                layout[i] = Marshal.PtrToStringAnsi(strPtr);
            }
            
            // 注册建筑物
            RainwaterHarvesterProtoBuilder.State state = registrator.RainwaterHarvesterProtoBuilder.Start(modName, FactoryLIDs.Buildings.AdvancedRainwaterHarvester);
            // AddParam acts on the proto returned by BuildAndAdd, so the quick-build parameter is
            // attached to the harvester after it is already in the prototype database.
            state.Description(modDescription, "short description")
                 .SetCost(Mafi.Base.Costs.Buildings.RainwaterHarvester)
                 .SetWaterProto(Mafi.Base.Ids.Products.Water)
                 .SetCapacity(capacity)
                 .SetWaterCollectedPerDay(waterPerDay)
                 .SetCategories(Mafi.Base.Ids.ToolbarCategories.Water)
                 .SetLayout(layout)
                 .SetPrefabPath(prefabPath)
                 .SetCustomIconPath(iconPath)
                 .EnableInstancedRendering(default(ImmutableArray<string>))
                 .BuildAndAdd()
            .AddParam(DisableQuickBuildParam.Instance); // 禁用快速建造（自动挖坑）参数
            
            // 释放布局内存
            FreeLayoutMemory(layoutPtr, layoutLength);
        }
    }
}
