/*
 * Maps display-text names to entries in Properties.Resource, and turns packed numeric error codes
 * into readable messages. Every property is a static getter that reads its resource entry on each
 * access and keeps no copy of its own. getErrorDescription splits a 32-bit code into two 16-bit
 * halves. The upper half chooses the message text, and both numbers are appended so the raw code
 * stays visible to the user.
 */
using System;

namespace selvoro
{
    public class GuiStrings
    {
        /// <summary>
        /// Properties are grouped by screen or topic; an entry's key in Properties.Resource is not
        /// always the same as the property name.
        /// </summary>
        public static string errorLogin { get { return Properties.Resource.errorLogin; } }
        public static string loginPassEmpty { get { return Properties.Resource.loginPassEmpty; } }
        /// <summary>
        /// The key here has a "Success" suffix that the property name lacks.
        /// </summary>
        public static string operationCompleted { get { return Properties.Resource.operationCompletedSuccess; } }

        public static string currentAccessPermissions { get { return Properties.Resource.currentAccessPermissions; } }
        public static string doRewriteParentsAccessSettings { get { return Properties.Resource.doRewriteParentsAccessSettings; } }
        public static string doResetIndividualAccessSettings { get { return Properties.Resource.doResetIndividualAccessSettings; } }
        public static string ovverideParentAccess { get { return Properties.Resource.ovverideParentAccess; } }

        public static string login { get { return Properties.Resource.login; } }
        public static string loginName { get { return Properties.Resource.loginName; } }
        public static string search { get { return Properties.Resource.search; } }
        public static string users { get { return Properties.Resource.users; } }
        public static string active { get { return Properties.Resource.active; } }
        /// <summary>
        /// The property and key are spelled differently (licenses vs licences); callers use this
        /// property name, while lookup uses the resource key.
        /// </summary>
        public static string licenses { get { return Properties.Resource.licences; } }
        public static string allOperationCompleted { get { return Properties.Resource.allOperationCompleted; } }
        public static string allOperationCompletedWithError { get { return Properties.Resource.allOperationCompletedSomeError; } }
        public static string skipped { get { return Properties.Resource.skipped; } }
        public static string encryped { get { return Properties.Resource.encrypted; } }
        public static string decrypted { get { return Properties.Resource.decrypted; } }

        public static string error { get { return Properties.Resource.error; } }
        public static string path { get { return Properties.Resource.path; } }
        public static string size { get { return Properties.Resource.size; } }
        public static string status { get { return Properties.Resource.status; } }

        public static string backup { get { return Properties.Resource.backup; } }
        public static string accessAccounts { get { return Properties.Resource.accessAccounts; } }

        public static string makeBackup { get { return Properties.Resource.makeBackup; } }
        public static string moveBackupFiles { get { return Properties.Resource.moveBackupFiles; } }
        public static string alreadyEncrypted { get { return Properties.Resource.alreadyEncrypted; } }

        public static string licencesLeft { get { return Properties.Resource.licencesLeft; } }

        public static string userName { get { return Properties.Resource.userName; } }
        public static string password { get { return Properties.Resource.password; } }
        public static string confirmPassword { get { return Properties.Resource.confirmPassword; } }
        public static string confirmCode { get { return Properties.Resource.confirmCode; } }
        public static string createNewAccount { get { return Properties.Resource.createNewAccount; } }
        public static string loginIn { get { return Properties.Resource.loginIn; } }
        public static string saveLoginAndPassword { get { return Properties.Resource.saveLoginAndPassword; } }

        public static string about { get { return Properties.Resource.about; } }
        public static string checkUpdates { get { return Properties.Resource.checkUpdates; } }
        /// <summary>
        /// The property is named notUpdateAvl but it reads the noUpdateAvl entry.
        /// </summary>
        public static string notUpdateAvl { get { return Properties.Resource.noUpdateAvl; } }
        public static string updatesAvl { get { return Properties.Resource.updatesAvl; } }
        public static string installNewVersion { get { return Properties.Resource.installNewVersion; } }

        /// <summary>
        /// Builds a message from a packed code: the high 16 bits pick the text and the low 16 bits
        /// are an optional detail number. For example, 0x00190003 gives the errDecrypt text
        /// followed by "(25)(3)".
        /// </summary>
        public static string getErrorDescription(uint errorCode)
        {
            // errorCodeAux keeps only the low 16 bits, so 0x00190003 yields 3.
            uint errorCodeAux = errorCode & 0x0000FFFF;
            uint errorCodeImp = errorCode & 0xFFFF0000;
            // The shift moves the masked high half down to a small number, so 0x00190003 yields 25
            // (0x19) and can be matched against the case labels.
            errorCodeImp = errorCodeImp >> 16;
            string msg = null;

            // Only the listed high-half values have their own text; gaps such as 22–24 or 26–29
            // fall through to the default.
            switch (errorCodeImp)
            {
                case 16: { msg = Properties.Resource.errUnknownIpcAddress; } break;
                case 17: { msg = Properties.Resource.errCannotConnectIpc; } break;
                case 18: { msg = Properties.Resource.errCannotExchngIpc; } break;

                case 19: { msg = Properties.Resource.errInvalidData; } break;
                case 20: { msg = Properties.Resource.errAlreadyUse; } break;
                case 21: { msg = Properties.Resource.errCannotConnectToClound; } break;

                case 25: { msg = Properties.Resource.errDecrypt; } break;
                case 30: { msg = Properties.Resource.errDecryptHashNotCmp; } break;
                case 34: { msg = Properties.Resource.errUserNotActivated; } break;
                case 35: { msg = Properties.Resource.errCloudDbUnavailable; } break;
                // Code 37 reuses the same string as the licencesLeft property instead of an
                // err-prefixed entry.
                case 37: { msg = Properties.Resource.licencesLeft; } break;
                case 38: { msg = Properties.Resource.errUserNotLogged; } break;
                case 39: { msg = Properties.Resource.errKeyNotFound; } break;

                default: { msg = Properties.Resource.errUnknown; } break;
            };

            // This fallback covers a matched case whose resource entry is null or empty, so the
            // result always starts with some text.
            if (String.IsNullOrEmpty(msg)) msg = Properties.Resource.errUnknown;
            // The high-half number is always appended directly after the text with no space, even
            // for unknown codes; for example, code 0 gives the errUnknown text followed by "(0)".
            msg += "(" + errorCodeImp.ToString() + ")";
            // The detail number is added only when it is non-zero, so 0x00140000 ends in "(20)"
            // with no second group.
            if (errorCodeAux > 0) msg += "(" + errorCodeAux.ToString() + ")";

            return msg;
        }
    }
}
