/*
 * For each name of enum C, builds one science description and initialises it from the same sheet
 * section and science area, in the order Enum.GetNames returns. C must be an enum, or
 * Enum.GetNames throws.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using LostEmpire.GameLogic;
using GameUI;
using System.Diagnostics.CodeAnalysis;

namespace LostEmpire.GameLogic.Science
{
    static class ScienceInitializer
    {
        static public T[] LoadScience<T, C>(ExcelLoader.SheetSection section, Sci_Areas sciArea) where T : ScienceDescription, new() where C : new()
        {
            string[] enamielist = Enum.GetNames(typeof(C));
            T[] sciData = new T[enamielist.Length];
            for (int i = 0; i < enamielist.Length; i++)
            {
                sciData[i] = new T();
                sciData[i].Initialize(section, enamielist[i], sciArea);
            }
            return sciData;
        }
    }
}
