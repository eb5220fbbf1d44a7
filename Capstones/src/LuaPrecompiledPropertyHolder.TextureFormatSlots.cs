/*
 * Declares forty static GetFunc slots, numbered _get0 through _get39, on a private nested partial
 * class derived from LuaPropertyPrecompiledBase within LuaPrecompiledPropertyHolder; no methods
 * here read or write them.
 */
using UnityEngine;

public partial class LuaPrecompiledPropertyHolder
{
    private partial class LuaPropertyPrecompiled_UnityEngine_TextureFormat : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// None of these fields has an initializer, so each slot holds null until something assigns
        /// it. Being static, each slot is shared by every instance of this class and visible to all
        /// of its partial declarations.
        /// </summary>
        private static GetFunc _get0;

        private static GetFunc _get1;

        private static GetFunc _get2;

        private static GetFunc _get3;

        private static GetFunc _get4;

        private static GetFunc _get5;

        private static GetFunc _get6;

        private static GetFunc _get7;

        private static GetFunc _get8;

        private static GetFunc _get9;

        private static GetFunc _get10;

        private static GetFunc _get11;

        private static GetFunc _get12;

        private static GetFunc _get13;

        private static GetFunc _get14;

        private static GetFunc _get15;

        private static GetFunc _get16;

        private static GetFunc _get17;

        private static GetFunc _get18;

        private static GetFunc _get19;

        private static GetFunc _get20;

        private static GetFunc _get21;

        private static GetFunc _get22;

        private static GetFunc _get23;

        private static GetFunc _get24;

        private static GetFunc _get25;

        private static GetFunc _get26;

        private static GetFunc _get27;

        private static GetFunc _get28;

        private static GetFunc _get29;

        private static GetFunc _get30;

        private static GetFunc _get31;

        private static GetFunc _get32;

        private static GetFunc _get33;

        private static GetFunc _get34;

        private static GetFunc _get35;

        private static GetFunc _get36;

        private static GetFunc _get37;

        private static GetFunc _get38;

        /// <summary>
        /// _get39 is the last slot, so the numbered slots run from 0 to 39, forty in all.
        /// </summary>
        private static GetFunc _get39;
    }
}
