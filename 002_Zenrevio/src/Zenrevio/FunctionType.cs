/*
 * Wraps an optional integer status code and classifies it through boolean properties. A null or
 * zero code matches nothing except the -4 and -1031 check, and FindSelection turns a nonzero code
 * into a message.
 */
namespace ZenreVio
{
    internal sealed class FunctionType
    {
        private readonly int? parentVersion;

        public FunctionType(int? parentVersion)
        {
            this.parentVersion = parentVersion;
        }

        public int? Value
        {
            get
            {
                return parentVersion;
            }
        }

        public bool AttachTemplate
        {
            get
            {
                return DetachPciture && Value == -1030;
            }
        }

        public bool FormatContext
        {
            get
            {
                return
                    DetachPciture &&
                    (Value == -3 ||
                     Value == -1030 ||
                     Value == FunctionDesigner.AddMenu || Value == -1021);
            }
        }

        /// <summary>
        /// True only for a non-null, nonzero code. The other checks build on it, so a missing code
        /// never satisfies them.
        /// </summary>
        public bool DetachPciture
        {
            get
            {
                return Value != null && Value.Value != 0;
            }
        }

        public bool CloseDisk
        {
            get
            {
                return
                    DetachPciture &&
                    (Value == -132 ||
                     Value == -136 || Value == -103 ||
                     Value == -104 || Value == -105);
            }
        }

        public bool BatchBuildStub
        {
            get
            {
                // Codes -4 and -1031 match without the nonzero guard, which changes nothing
                // because both are nonzero.
                return (DetachPciture && Value == -1005)
                       || Value == -4 || Value == -1031;
            }
        }

        /// <summary>
        /// Returns an empty string for null or zero. Otherwise it formats the absolute value, so
        /// -1030 and 1030 both insert 1030.
        /// </summary>
        public string FindSelection()
        {
            var propStoreLength = string.Empty;
            if (Value != null && Value.Value != 0)
            {
                var namesAvailable = Value.Value >= 0 ? Value.Value : -Value.Value;

                propStoreLength = string.Format(NetworkConverter.AttachTemplate(7719), namesAvailable);
            }

            return propStoreLength;
        }
    }
}
