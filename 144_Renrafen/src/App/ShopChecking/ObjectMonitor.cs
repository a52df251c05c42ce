/*
 * Forces a type's static constructor to run. The runtime runs it at most once, so repeat calls
 * have no further effect.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.ShopChecking
{
    /// <summary>
    /// 触发类型的静态构造函数（静态字段的初始化）。
    /// </summary>
    internal static class ObjectMonitor
    {
        internal static void InitThisClassVariable(Type type)
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
        }
    }
}
