/*
 * Loads an assembly by name at runtime, finds a type in it, calls its static parameterless
 * CreateFactoryObject through reflection and caches the returned IBlClassFactory in a static field
 * so later calls reuse it.
 */
using System;
using System.Reflection;
using zaltaZo.Common.Logics;

namespace quateto.Common.Logics
{
    /// <summary>
    /// BL専用のロジッククラスのローダー
    /// </summary>
    public static class BLLogicLoader
    {
        /// <summary>
        /// 共通ロジッククラスのファクトリをロードして返す
        /// </summary>
        /// <returns></returns>

        private static IBlClassFactory factory;
        public static IBlClassFactory GetBLFactory()
        {
            // If loading, lookup or the cast throws, or Invoke returns null, the field stays null
            // and the next call tries again.
            if (factory == null)
            {
                //アセンブリからクラス名を指定して、ロジッククラスをロード
                Assembly asm = Assembly.Load("jalleNo");//別アセンブリを読み込み
                Type bLLogicLib = asm.GetType("jalleNo.Factory.BLLogicLib");
                MethodInfo methodInfo = bLLogicLib.GetMethod("CreateFactoryObject");
                factory = (IBlClassFactory)methodInfo.Invoke(null, null);
            }

            return factory;
        }


    }
}
