/*
 * Exception carrying a numeric code and an optional action text; the code can come from an int, an
 * ErrorCodes value or a FunctionType, and the latter two chain to the int constructor.
 */
using System;

namespace ZenreVio
{
    class FileSite : Exception
    {
        public FileSite(int parentVersion, string propStoreLength = "")
        {
            Code = parentVersion;
            this.propStoreLength = propStoreLength;
        }

        public FileSite(FunctionDesigner.ErrorCodes parentVersion, string propStoreLength = "") : this((int)parentVersion, propStoreLength)
        {
        }

        public FileSite(FunctionType parentVersion, string propStoreLength = "") : this(parentVersion.Value.Value, propStoreLength)
        {
        }

        public int Code { get { return parentVersion; } private set { parentVersion = value; } }
        public string Action { get { return propStoreLength; } }
        /// <summary>
        /// The message is built on each read from a format text and the description FunctionType
        /// gives for Code, so it follows any change to Code.
        /// </summary>
        public override string Message
        {
            get
            {
                return ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(15523), 
                                         new FunctionType(new int?(Code)).FindSelection());
            }
        }

        int parentVersion;
        readonly string propStoreLength;
    }
}
