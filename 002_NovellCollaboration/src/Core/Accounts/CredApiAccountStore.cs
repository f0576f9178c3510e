/*
 * Stores each account as a Windows generic credential through the advapi32 CredRead, CredWrite,
 * CredEnumerate and CredDelete functions. An account maps to one credential, whose target name is
 * built from a fixed prefix, the type id and the account id. The credential's user name is the
 * account user name, its blob is the password as UTF-16 bytes, and four attributes hold the type
 * id, name, URL and proxy flag as UTF-16 text. The nested CredApi class converts between managed
 * Credential structs holding byte arrays and native CREDENTIAL layouts holding pointers, and it
 * allocates and frees the native memory around each call. List enumerates every credential under
 * the prefix and rebuilds accounts through AccountManager.Create, so their types must already be
 * registered.
 */
namespace Novell.Collaboration.Core.Accounts
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    using log4net;
    using System;
    using Novell.Collaboration.Model;

    /*
     Abstraction of credential store to persist user accounts for servers with which the add-in interacts.
     This implementation is the Windows CredWrite APIs.
     See http://msdn.microsoft.com/en-us/library/windows/desktop/aa375187(v=vs.85).aspx
    */
    class CredApiAccountStore : AccountStore
    {
        public const int ACCOUNT_NAME_MAX_LENGTH = 126;

        /// <summary>
        /// Every target name this store writes starts with this value, and List enumerates with it;
        /// changing it hides credentials written under the old value.
        /// </summary>
        public const string PREFIX = "Novell.Collaboration";

        // credential attribute field names 
        public const string KEYWORD_TYPE = "Type";
        /// <summary>
        /// Write sets these keywords and List looks them up, so the two must agree; a credential
        /// whose attributes lack the type, name or URL keyword is skipped when listing.
        /// </summary>
        public const string KEYWORD_NAME = "Name";
        public const string KEYWORD_URL = "Url";
        public const string KEYWORD_USEDEFAULTWEBPROXY = "UseDefaultWebProxy";
        protected static ILog _log = LogManager.GetLogger(typeof(CredApiAccountStore));

        protected static string AccountToTargetName(Account acct)
        {
            // Example: a type with Id "wiki" and an account with Id "42" give
            // "Novell.Collaboration.wiki:42", which the PREFIX* filter in List matches.
            return string.Format("{0}.{1}:{2}", PREFIX, acct.Type.Id, acct.Id);
        }

        /// <summary>
        /// Wraps the native credential functions so callers deal only in managed Credential values;
        /// each public wrapper releases the native memory it or the system allocated before
        /// returning.
        /// </summary>
        public class CredApi
        {
            #region Constants

            /// <summary>
            /// Win32 error code that CredEnumerate reports when no credential matches the filter;
            /// the enumeration wrapper treats it as an empty result, not an error.
            /// </summary>
            public static int ERROR_NOT_FOUND = 1168;

            #endregion

            #region Structs

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374788(v=vs.85).aspx
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            private struct CREDENTIAL
            {
                /// <summary>
                /// Field order and types mirror the native layout that CredReadW and CredWriteW
                /// read and write, so fields must not be reordered; the Unicode charset marshals
                /// the strings as UTF-16 pointers.
                /// </summary>
                public uint Flags;
                public CredType Type;
                public string TargetName;
                public string Comment;
                public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
                /// <summary>
                /// CredentialBlob and Attributes point to unmanaged memory. After a read the system
                /// owns that memory; before a write ManagedToNative allocates it.
                /// </summary>
                public uint CredentialBlobSize;
                public IntPtr CredentialBlob;
                public CredPersist Persist;
                public uint AttributeCount;
                public IntPtr Attributes;
                public string TargetAlias;
                public string UserName;
            }

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374789(v=vs.85).aspx
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            private struct CREDENTIAL_ATTRIBUTE
            {
                /// <summary>
                /// Keyword is marshaled as a UTF-16 string pointer, and Value points to ValueSize
                /// raw bytes.
                /// </summary>
                public string Keyword;
                public uint Flags;
                public uint ValueSize;
                public IntPtr Value;
            }

            #endregion

            #region Managed classes that represent credentials

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374788(v=vs.85).aspx
            public enum CredPersist : uint
            {
                /// <summary>
                /// Numbering starts at 1 and counts up, so LOCAL_MACHINE is 2 and ENTERPRISE is 3.
                /// </summary>
                SESSION = 1,
                LOCAL_MACHINE,
                ENTERPRISE
            }

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374788(v=vs.85).aspx
            public enum CredType : uint
            {
                /// <summary>
                /// GENERIC is 1 and the rest follow in order, so MAXIMUM is 7 and MAXIMUM_EX is
                /// 1007.
                /// </summary>
                GENERIC = 1,
                DOMAIN_PASSWORD,
                DOMAIN_CERTIFICATE,
                DOMAIN_VISIBLE_PASSWORD,
                GENERIC_CERTIFICATE,
                DOMAIN_EXTENDED,
                MAXIMUM,        // Maximum supported cred type
                MAXIMUM_EX = MAXIMUM + 1000,  // Allow new applications to run on old OSes
            }

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374788(v=vs.85).aspx
            public struct Credential
            {
                /// <summary>
                /// Managed copy of a credential. The blob and attribute values are byte arrays
                /// owned by managed code, so they stay valid after the native buffers are freed.
                /// </summary>
                public uint Flags;
                public CredType Type;
                public string TargetName;
                public string Comment;
                public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
                public byte[] CredentialBlob;
                public CredPersist Persist;
                public CredentialAttribute[] Attributes;
                public string TargetAlias;
                public string UserName;
            }

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374789(v=vs.85).aspx
            public struct CredentialAttribute
            {
                public string Keyword;
                public uint Flags;
                public byte[] Value;
            }

            #endregion

            #region Utility functions to convert between managed and native structs

            private static Credential NativeToManaged(CREDENTIAL native)
            {
                Credential managed = new Credential() { 
                    Flags = native.Flags,
                    Type = native.Type,
                    TargetName = native.TargetName,
                    Comment = native.Comment,
                    LastWritten = native.LastWritten,
                    Persist = native.Persist,
                    TargetAlias = native.TargetAlias,
                    UserName = native.UserName };

                // The blob is copied into managed memory before the caller frees the native
                // buffer. It is empty when the size is zero, as Write stores an empty password.
                managed.CredentialBlob = new byte[native.CredentialBlobSize];
                if (native.CredentialBlobSize > 0)
                {
                    Marshal.Copy(native.CredentialBlob, managed.CredentialBlob, 0, (int)native.CredentialBlobSize);
                }

                // When AttributeCount is zero, the managed Attributes array is left null rather
                // than empty.
                if (native.AttributeCount > 0)
                {
                    IntPtr pAttr = native.Attributes;
                    managed.Attributes = new CredentialAttribute[native.AttributeCount];
                    for (int i = 0; i < native.AttributeCount; i++)
                    {
                        // Attributes sit in a contiguous native array, so element i lies i struct
                        // sizes past the start; with struct size S, the third attribute is read at
                        // Attributes + 2S.
                        pAttr = native.Attributes + i * Marshal.SizeOf(typeof(CREDENTIAL_ATTRIBUTE));
                        managed.Attributes[i] = NativeToManaged((CREDENTIAL_ATTRIBUTE)Marshal.PtrToStructure(pAttr, typeof(CREDENTIAL_ATTRIBUTE)));
                    }
                }

                return managed;
            }

            private static CredentialAttribute NativeToManaged(CREDENTIAL_ATTRIBUTE native)
            {
                CredentialAttribute managed = new CredentialAttribute() {
                    Keyword = native.Keyword,
                    Flags = native.Flags
                };
                // An empty value, as Write stores an empty name, reads back empty rather than null.
                managed.Value = new byte[native.ValueSize];
                if (native.ValueSize > 0)
                {
                    Marshal.Copy(native.Value, managed.Value, 0, (int)native.ValueSize);
                }
                return managed;
            }

            private static CREDENTIAL ManagedToNative(Credential managed)
            {
                CREDENTIAL native = new CREDENTIAL() {
                    Flags = managed.Flags,
                    Type = managed.Type,
                    TargetName = managed.TargetName,
                    Comment = managed.Comment,
                    LastWritten = managed.LastWritten,
                    Persist = managed.Persist,
                    TargetAlias = managed.TargetAlias,
                    UserName = managed.UserName };

                // The blob gets its own CoTaskMem buffer. An empty or null password leaves the
                // size at zero and the pointer as zero, so nothing is allocated.
                if ((managed.CredentialBlob != null) && (managed.CredentialBlob.Length > 0))
                {
                    int numBytes = managed.CredentialBlob.Length;
                    native.CredentialBlobSize = (uint)numBytes;
                    native.CredentialBlob = Marshal.AllocCoTaskMem(numBytes);
                    Marshal.Copy(managed.CredentialBlob, 0, native.CredentialBlob, numBytes);
                }

                if ((managed.Attributes != null) && (managed.Attributes.Length > 0))
                {
                    int numAttributes = managed.Attributes.Length;
                    // All attributes share one buffer: the struct array comes first, then every
                    // value's bytes are packed after it, and offset starts at the end of the
                    // array. Example: four attributes with struct size S and values of 8, 10, 40
                    // and 8 bytes give a buffer of 4S + 66 bytes, with the first value at offset
                    // 4S. Because there is one allocation, FreeUnmanagedMemory releases all
                    // attributes with a single call.
                    int size = numAttributes * Marshal.SizeOf(typeof(CREDENTIAL_ATTRIBUTE));
                    int offset = size;
                    foreach (CredentialAttribute attr in managed.Attributes) 
                    {
                        if (attr.Value != null) 
                        {
                            size += attr.Value.Length;
                        }
                    }

                    native.Attributes = Marshal.AllocCoTaskMem(size);
                    native.AttributeCount = (uint)numAttributes;
                    
                    for (int i = 0; i < numAttributes; i++)
                    {
                        // Each converted struct is written into its slot in the array part of the
                        // buffer, while its Value points into the tail part that the helper fills.
                        IntPtr pAttr = native.Attributes + i * Marshal.SizeOf(typeof(CREDENTIAL_ATTRIBUTE));
                        CREDENTIAL_ATTRIBUTE attr = ManagedToNative(managed.Attributes[i], native.Attributes, ref offset);
                        Marshal.StructureToPtr(attr, pAttr, false);
                    }
                }

                return native;
            }

            private static CREDENTIAL_ATTRIBUTE ManagedToNative(CredentialAttribute managed, IntPtr pMem, ref int offset)
            {
                CREDENTIAL_ATTRIBUTE native = new CREDENTIAL_ATTRIBUTE() {
                    Keyword = managed.Keyword,
                    Flags = managed.Flags
                };  

                // Null or empty values take no space and leave ValueSize at zero and Value as a
                // zero pointer.
                if( (managed.Value != null) && (managed.Value.Length > 0) )
                {
                    native.ValueSize = (uint)managed.Value.Length;
                    // Value points inside the shared buffer at the current offset, and offset then
                    // moves past the copied bytes so the next value follows directly. Example:
                    // offset 4S and an 8-byte value fill bytes 4S to 4S+7, and offset becomes
                    // 4S+8.
                    native.Value = pMem + offset;
                    Marshal.Copy(managed.Value, 0, native.Value, managed.Value.Length);
                    offset += managed.Value.Length;
                }

                return native;
            }

            /// <summary>
            /// Releases the two CoTaskMem buffers that ManagedToNative may allocate; structs filled
            /// by CredRead or CredEnumerate hold system memory that is released with CredFree
            /// instead.
            /// </summary>
            private static void FreeUnmanagedMemory(CREDENTIAL native)
            {
                if (native.CredentialBlob != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(native.CredentialBlob);
                    native.CredentialBlob = IntPtr.Zero;
                }

                if (native.Attributes != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(native.Attributes);
                    native.Attributes = IntPtr.Zero;
                    native.AttributeCount = 0;
                }
            }

            #endregion

            #region Credential API functions

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374804(v=vs.85).aspx
            [DllImport("advapi32", EntryPoint = "CredReadW", SetLastError = true, CharSet = CharSet.Unicode)]
            private static extern bool _CredRead(string target, CredType type, int reservedFlag, out IntPtr ncred);

            /// <summary>
            /// On success the native credential is copied into managed memory, and the system
            /// buffer is released with CredFree in a finally block even if copying throws. On
            /// failure the method returns false with an empty Credential, and the Win32 error can
            /// be read with Marshal.GetLastWin32Error.
            /// </summary>
            public static bool CredRead(string target, CredType type, out Credential credential)
            {
                bool rc = false;
                IntPtr ptr = IntPtr.Zero;

                rc = _CredRead(target, type, 0, out ptr);
                if(rc)
                {
                    try
                    {
                        CREDENTIAL native = (CREDENTIAL)Marshal.PtrToStructure(ptr, typeof(CREDENTIAL));
                        credential = NativeToManaged(native);
                    }
                    finally
                    {
                        CredFree(ptr);
                    }
                }
                else
                {
                    credential = new Credential();
                }

                return rc;   
            }

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa375157(v=vs.85).aspx
            [DllImport("advapi32", EntryPoint = "CredWriteW", SetLastError = true, CharSet = CharSet.Unicode)]
            private static extern bool _CredWrite([In] ref CREDENTIAL credential, [In] uint flags);

            /// <summary>
            /// The native buffers built for the call are freed right after CredWriteW returns,
            /// whether or not it succeeded; flags pass to the native function unchanged. CredWriteW
            /// replaces an existing credential with the same target name and type.
            /// </summary>
            public static bool CredWrite(Credential credential, uint flags)
            {
                bool rc = false;

                CREDENTIAL native = ManagedToNative(credential);
                rc = _CredWrite(ref native, flags);
                FreeUnmanagedMemory(native);

                return rc;
            }  

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa375177(v=vs.85).aspx
            [DllImport("advapi32", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode)]
            public static extern bool CredDelete(string target, CredType type, int flags);

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa375173(v=vs.85).aspx
            // http://stackoverflow.com/questions/1012336/partial-uninitialized-access-warning
            // http://stackoverflow.com/questions/274598/how-do-i-marshall-an-array-of-strings-in-a-struct-to-a-c-function/274621#274621
            [DllImport("advapi32", EntryPoint = "CredEnumerateW", SetLastError = true, CharSet = CharSet.Unicode)]
            private static extern bool CredEnumerate([In] string filter, [In] uint flags, out uint count, out IntPtr credlistptr);

            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa374764(v=vs.85).aspx
            [DllImport("advapi32", EntryPoint = "CredFree", SetLastError = false)]
            private static extern void CredFree([In] IntPtr Credential);

            /// <summary>
            /// Returns null, not an empty array, when nothing matches: ERROR_NOT_FOUND, no error
            /// code, or a count of zero. Any other failure throws. The native result is an array of
            /// credential pointers, so with three matches three pointers are copied out and each is
            /// marshaled in turn; one CredFree then releases the whole list.
            /// </summary>
            public static Credential[] CredEnumerate(string filter, uint flags)
            {
                Credential[] creds = null;
                uint credcount = 0;
                IntPtr credlist = IntPtr.Zero;
                bool rc = CredEnumerate(filter, flags, out credcount, out credlist);

                if (rc)
                {
                    try
                    {
                        if (credcount > 0)
                        {
                            IntPtr[] ptrs = new IntPtr[credcount];
                            Marshal.Copy(credlist, ptrs, 0, (int)credcount);
                            creds = new Credential[credcount];
                            for (int i = 0; i < credcount; i++)
                            {
                                CREDENTIAL native = (CREDENTIAL)Marshal.PtrToStructure(ptrs[i], typeof(CREDENTIAL));
                                creds[i] = NativeToManaged(native);
                            }
                        }
                    }
                    finally
                    {
                        CredFree(credlist);
                    }
                }
                else
                {
                    int rcpinvoke = Marshal.GetLastWin32Error();
                    if ((rcpinvoke != ERROR_NOT_FOUND) && (rcpinvoke != 0))
                    {
                        string err = string.Format("CredEnumerate failed with error: {0}", rcpinvoke);
                        throw new Exception(err);
                    }
                }

                return creds;
            }

            #endregion
        }

        /// <summary>
        /// Rebuilds accounts from every credential under PREFIX. An entry that lacks the type, name
        /// or URL attribute, or whose type is unregistered, is skipped rather than failing the
        /// listing.
        /// </summary>
        public List<Account> List()
        {
            List<Account> accounts = new List<Account>();

            // there are special rules for the use of the filter (see linked documentation).
            // I can either have a filter that matches everything, or one that matches everything
            // below where I live.  I am not allowed to combine those wild cards.
            // http://msdn.microsoft.com/en-us/library/windows/desktop/aa375777(v=vs.85).aspx
            CredApi.Credential[] creds = CredApi.CredEnumerate(PREFIX+"*", 0);
            // Reused for each credential and cleared at the top of the loop, so attributes never
            // carry over between credentials.
            Dictionary<string, string> attrs = new Dictionary<string, string>();

            if (creds != null)
            {
                foreach (CredApi.Credential cred in creds)
                {
                    attrs.Clear();
                    foreach (CredApi.CredentialAttribute attr in cred.Attributes)
                    {
                        // Values are decoded as UTF-16, the encoding Write uses.
                        attrs.Add(attr.Keyword, System.Text.Encoding.Unicode.GetString(attr.Value));
                    }

                    // The proxy flag defaults to false when the attribute is missing or does not
                    // parse; Boolean.Parse accepts the "True" and "False" text that Write stores,
                    // ignoring case.
                    bool useDefaultWebProxy = false;
                    if (attrs.ContainsKey(KEYWORD_USEDEFAULTWEBPROXY))
                    {
                        try
                        {
                            useDefaultWebProxy = Boolean.Parse(attrs[KEYWORD_USEDEFAULTWEBPROXY]);
                        }
                        catch (Exception e)
                        {
                            _log.Warn("Unexpected value for \"UseDefaultWebProxy\" in account configuration", e);
                        }
                    }

                    if (attrs.ContainsKey(KEYWORD_TYPE) &&
                        attrs.ContainsKey(KEYWORD_NAME) &&
                        attrs.ContainsKey(KEYWORD_URL))
                    {
                        string typeId = attrs[KEYWORD_TYPE];
                        if (AccountManager.IsRegistered(typeId))
                        {
                            // The password is the blob decoded as UTF-16, and an empty blob yields
                            // an empty string. Creation goes through AccountManager, so the
                            // account is built by its registered type.
                            Account account = AccountManager.Create(
                                typeId,
                                attrs[KEYWORD_NAME],
                                attrs[KEYWORD_URL],
                                cred.UserName,
                                System.Text.Encoding.Unicode.GetString(cred.CredentialBlob),
                                useDefaultWebProxy);

                            accounts.Add(account);
                        }
                        else 
                        {
                            _log.Debug("Cannot create account for unregistered account type: " + typeId);
                        }
                    }
                }
            }

            return accounts;
        }

        /// <summary>
        /// Writes one generic credential with local-machine persistence, so it outlasts the logon
        /// session for this user on this computer; an existing credential with the same target name
        /// is overwritten.
        /// </summary>
        public void Write(Account account, Account replace)
        {            
            CredApi.Credential cred = new CredApi.Credential() { 
                Type = CredApi.CredType.GENERIC,
                Persist = CredApi.CredPersist.LOCAL_MACHINE,
                TargetName = AccountToTargetName(account),
                UserName = account.UserName,
                CredentialBlob = System.Text.Encoding.Unicode.GetBytes(account.Password.ToString()) };

            // A fixed set of four attributes. List requires the first three and treats the fourth
            // as optional.
            cred.Attributes = new CredApi.CredentialAttribute[4];

            cred.Attributes[0].Keyword = KEYWORD_TYPE;
            cred.Attributes[0].Value = System.Text.Encoding.Unicode.GetBytes(account.Type.Id);

            cred.Attributes[1].Keyword = KEYWORD_NAME;
            cred.Attributes[1].Value = System.Text.Encoding.Unicode.GetBytes(account.Name);
            
            cred.Attributes[2].Keyword = KEYWORD_URL;
            cred.Attributes[2].Value = System.Text.Encoding.Unicode.GetBytes(account.Url);

            cred.Attributes[3].Keyword = KEYWORD_USEDEFAULTWEBPROXY;
            // bool.ToString gives "True" or "False", which List parses back.
            cred.Attributes[3].Value = System.Text.Encoding.Unicode.GetBytes(account.UseDefaultWebProxy.ToString());

            bool rc = CredApi.CredWrite(cred, 0);
            if (!rc)
            {
                // A failed write throws before any old entry is removed, so the replaced
                // credential stays in the store.
                throw new Exception("Failed to write credential");
            }
            if (replace != null)
            {
                // The old entry is deleted only when its target name differs, meaning the type or
                // id changed. When the name is the same, ignoring case as the store compares
                // names, the write above has already replaced it.
                if (!string.Equals(cred.TargetName, AccountToTargetName(replace), StringComparison.OrdinalIgnoreCase))
                {
                    // caller expects the old credential to be deleted, we weren't able to overwrite it
                    this.Delete(replace);
                }
            }
        }

        public void Delete(Account account)
        {
            // CredDeleteW returns false for a target that does not exist, so deleting an account
            // with no stored credential throws.
            bool rc = CredApi.CredDelete(AccountToTargetName(account), CredApi.CredType.GENERIC, 0);
            if (!rc)
            {
                throw new Exception("Failed to delete credential");               
            }
        }
    }
}
