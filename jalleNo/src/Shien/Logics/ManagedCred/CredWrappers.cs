/*
 * Declares the Win32 credential constants and the attribute struct used when calling the Windows
 * credential APIs through platform invoke; values must match the native headers exactly, because
 * they are passed to native code as raw integers.
 */
using System;
using System.Runtime.InteropServices;
namespace jalleNo.Shien.Logics.ManagedCred
{
    /// <summary>
    /// Bit values for the Windows credential prompt; callers combine them with bitwise OR, so each
    /// member is a distinct single bit.
    /// </summary>
    internal enum CREDUIWIN_FLAG
    {
        GENERIC = 0x0001,
        CHECKBOX = 0x0002,
        AUTHPACKAGE_ONLY = 0x0010,
        IN_CRED_ONLY = 0x0020,
        ENUMERATE_ADMINS = 0x0100,
        ENUMERATE_CURRENT_USER = 0x0200,
        SECURE_PROMPT = 0x1000,
        PREPROMPTING = 0x2000,
        PACK_32_WOW = 0x10000000
    }

    /// <summary>
    /// Backed by uint so the values marshal as the unsigned 32-bit fields that the native
    /// credential structures expect.
    /// </summary>
    public enum CRED_PERSIST : uint
    {
        SESSION = 1,
        LOCAL_MACHINE = 2,
        ENTERPRISE = 3
    }

    public enum CRED_TYPE : uint
    {
        GENERIC = 1,
        DOMAIN_PASSWORD = 2,
        DOMAIN_CERTIFICATE = 3,
        DOMAIN_VISIBLE_PASSWORD = 4,
        GENERIC_CERTIFICATE = 5,
        DOMAIN_EXTENDED = 6,
        MAXIMUM = 7,
        /// <summary>
        /// Evaluates to 1007.
        /// </summary>
        MAXIMUM_EX = (MAXIMUM + 1000),
    }

    public enum CRED_FLAGS : uint
    {
        PROMPT_NOW = 2,
        USERNAME_TARGET = 4
    }

    /// <summary>
    /// 資格情報の属性 (Win32 CREDENTIAL_ATTRIBUTE)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CREDENTIAL_ATTRIBUTE
    {
        /// <summary>属性名</summary>
        public string Keyword;
        /// <summary>予約済み (0)</summary>
        public uint Flags;
        /// <summary>Value のバイト数</summary>
        public uint ValueSize;
        /// <summary>属性値</summary>
        public IntPtr Value;
    }
}
