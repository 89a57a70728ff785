/*
 * ProtectedData.dll 的替身（stand-in，不是原本的本地库），按 AdvancedRainwaterHarvesterData 的调用编写。
 * 以 UTF-8 字符串和数值提供高级雨水收集器的名称、描述、容量、集水量、路径与布局。
 * 构建时用 cc -shared -fPIC 编译为 ProtectedData.dll。
 */
#include <stdlib.h>
#include <string.h>

static const char *LAYOUT_ROWS[] = {
    "X@<[3][3][3][3]",
    "[3][3][3][3][3]",
    "[3][3][3][3][3]",
    "[3][3][3][3][3]",
};

const char *GetModName(void) { return "高级雨水收集器"; }

const char *GetModDescription(void) { return "大容量的雨水收集器，每天收集的雨水多于普通雨水收集器。"; }

const char *GetCopyright(void) { return "综合工厂模组 版权所有"; }

int GetCapacity(void) { return 500; }

double GetWaterPerDay(void) { return 120.0; }

const char *GetPrefabPath(void) { return "Assets/Base/Buildings/RainwaterHarvester.prefab"; }

const char *GetIconPath(void) { return "Assets/LorvoVo/Icons/AdvancedRainwaterHarvester.png"; }

/* 在内存中生成布局行，由 FreeLayoutMemory 释放 */
void GenerateLayout(char ***layoutPtr, int *length)
{
    int count = (int)(sizeof(LAYOUT_ROWS) / sizeof(LAYOUT_ROWS[0]));
    char **rows = (char **)malloc(sizeof(char *) * count);
    for (int i = 0; i < count; i++) {
        rows[i] = (char *)malloc(strlen(LAYOUT_ROWS[i]) + 1);
        strcpy(rows[i], LAYOUT_ROWS[i]);
    }
    *layoutPtr = rows;
    *length = count;
}

void FreeLayoutMemory(char **layoutPtr, int length)
{
    for (int i = 0; i < length; i++) {
        free(layoutPtr[i]);
    }
    free(layoutPtr);
}
