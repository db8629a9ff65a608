/*
 * Holds error-code constants and turns an exception into the text shown to the user. LoadMethod
 * pulls a code and an action from the exception when it carries them, then picks one message by
 * testing the exception and its FunctionType in a fixed order. SortDeployment and GenerateStream
 * fill format texts with the action and the code's description, and the properties return fixed
 * texts.
 */
using System;

namespace ZenreVio
{
    static class FunctionDesigner
    {
        public const int parentVersion = -1030;
        public const int propStoreLength = -1031;
        public const int keywordsMap = -1032;
        public const int dataAvailable = -3;
        public const int activePath = -132;
        public const int managerLength = -136;

        const string parentNames = "Please contact support at support@vendor.example.";

        public static int AddMenu { get { return -1017; } }

        public static string SearchConnection
        {
            get
            {
                return NetworkConverter.AttachTemplate(13841);
            }
        }

        public static string LoadMethod(Exception parentVersion, string propStoreLength, string keywordsMap)
        {
            // When ConditionEditor.DisableDisk gives null, the code stays null and the action
            // empty; otherwise both are read from the DiskType.DisableDisk result.
            int? code = (null == ConditionEditor.DisableDisk(parentVersion)) ? null : new int?(DiskType.DisableDisk(parentVersion).Code);
            var action = (null != ConditionEditor.DisableDisk(parentVersion)) ? DiskType.DisableDisk(parentVersion).Action : string.Empty;

            // A non-empty extra text is merged into the action, so it reaches the output only on
            // the final GenerateStream branch.
            if (!string.IsNullOrEmpty(keywordsMap))
                action = WindowFactory.DisableDisk(action, NetworkConverter.AttachTemplate(7751), keywordsMap);

            var exceptionCode = new FunctionType(code);
            // The first matching test wins. A StubConverter match returns the exception's own
            // ToString. After that, the code's BatchBuildStub flag, code 73 from ErrorCodes, a
            // PageQueue match or the FormatContext flag, a FunctionConverter match and a
            // NetworkManager match each pick their own text. Otherwise GenerateStream is used,
            // unless DetachPciture is set and the value equals 79, which gives a fixed text.
            return (null != StubConverter.DisableDisk(parentVersion)) ? parentVersion.ToString() :
                    (exceptionCode.BatchBuildStub) ? NetworkConverter.AttachTemplate(13874) :
                   (code == (int)ErrorCodes.RetrieveHostIdFailedUnableToGetProcessorId) ? NetworkConverter.AttachTemplate(14344) :
                    (null != PageQueue.DisableDisk(parentVersion)) || exceptionCode.FormatContext ? ToggleProject :
                    (null != FunctionConverter.DisableDisk(parentVersion)) ? SortDeployment(code, propStoreLength) :
                    (null != NetworkManager.DisableDisk(parentVersion)) ? InsertNode :
                    (!exceptionCode.DetachPciture || (exceptionCode.Value != (int)ErrorCodes.ExitAfterTwiceEvaluationPeriod)) ? GenerateStream(code, action) : NetworkConverter.AttachTemplate(14738);
        }

        public static string CheckActivator
        {
            get
            {
                return NetworkConverter.AttachTemplate(7230);
            }
        }

		static string InsertNode
        {
            get
            {
                return NetworkConverter.AttachTemplate(14803);
            }
        }

        static string SortDeployment(int? parentVersion, string propStoreLength)
        {
            string screenSize = string.Empty;
            // Code -1021 gets no description, so only the optional action part fills the format.
            if (parentVersion != -1021)
            {
                screenSize = new FunctionType(parentVersion).FindSelection();
            }

            return string.Format(NetworkConverter.AttachTemplate(14965),
                                 !string.IsNullOrEmpty(propStoreLength) ? ComponentInfo.DisableDisk(propStoreLength, NetworkConverter.AttachTemplate(7751)) : string.Empty,
                                 screenSize);
        }

        static string ToggleProject
        {
            get
            {
                return NetworkConverter.AttachTemplate(15090);
            }
        }

        public static string GenerateStream(int? parentVersion, string propStoreLength)
        {
            // An empty or null action falls back to the same text that CheckActivator returns.
            string subject = (string.IsNullOrEmpty(propStoreLength) ? NetworkConverter.AttachTemplate(7230) : propStoreLength);
            return string.Format(NetworkConverter.AttachTemplate(15213),
                                 subject,
                                 new FunctionType(parentVersion).FindSelection(),
                                 NetworkConverter.AttachTemplate(15304));
        }

        public enum ErrorCodes
        {
            ExeTamperingDetected = 71,
            InvalidKeyFormatTamperingDetected = 72,
            RetrieveHostIdFailedUnableToGetProcessorId = 73,
            ActivatedLicenseCouldNotBeFoundInLicenseManagerForEvaluationLicense = 74,
            ActivatedLicenseCouldNotBeFoundInLicenseManager = 75,
            GracePeriodAgentCheckedOutKeyDoesNotEqualPrimaryActiveProductKey = 76,
            ActivationFlowFailedNoNewKeysAccepted = 77,
            RlmDllTamperingDetected = 78,
            ExitAfterTwiceEvaluationPeriod = 79,
            CodeSigningValidationFailedNoCertificate = 81,
            CodeSigningValidationFailedInvalidIssuer = 82,
            CodeSigningValidationFailedInvalidSubject = 83,
            CodeSigningValidationFailedInvalidIssuerInvalidSubject = 84,
        }
    }
}
