namespace ZenreVio
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Stores a generic Version Number (x.x.x.x).
    /// </summary>
    internal sealed class EmulatorSite : MemorySerializer<EmulatorSite>
    {
        /// <summary>
        /// The <see cref="String"/> representation of this Version.
        /// </summary>
        private readonly string version;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmulatorSite"/> class.
        /// </summary>
        /// <param name="version">
        /// The version.
        /// </param>
        public EmulatorSite(string version)
        {
            // A null or empty version is rejected here, so AsString is never null afterwards.
            if (string.IsNullOrEmpty(version))
            {
                throw new ArgumentException(NetworkConverter.AttachTemplate(1125), NetworkConverter.AttachTemplate(1204));
            }

            this.version = version;
        }

        /// <summary>
        /// Gets the version as a string.
        /// </summary>
        public string AsString
        {
            get
            {
                return this.version;
            }
        }

        /// <summary>
        /// Gets this Version as a <see cref="Single"/>, which would be necessary if you're wanting to say check to see if the value is 1.89.
        /// </summary>
        public float DetachPciture
        {
            get
            {
                // A beta build has the form "majorbminor", for example "1.05b12". A plain string
                // gives one part, so hasBuildNumber is true for stable releases despite its name.
                var parts = this.AsString.Trim().Split('b');

                var hasBuildNumber = parts.Length == 1;

                // Parsing uses the invariant culture so that "." is always the decimal separator;
                // text that is not numeric throws FormatException.
                var major = float.Parse(parts[0], CultureInfo.InvariantCulture);

                // Small hack here, but if we're on the latest stable release, we have to have this hack in place to ensure that release gets updated.
                if (major >= 1.04f && hasBuildNumber)
                {
                    // Lifts stable releases from 1.04 upwards just above their betas. Stable
                    // "1.05" becomes 1.0501, while "1.05b12" gives 1.05 + 12/10000000 = 1.0500012.
                    major += 0.0001f;
                }

                if (hasBuildNumber)
                {
                    return major;
                }

                // The build number divided by 10000000 stays below the 0.0001 stable offset only
                // for builds under 1000.
                var minor = float.Parse(parts[1], CultureInfo.InvariantCulture) / 10000000;

                major = major + minor;

                return major;
            }
        }

        /// <summary>
        /// Determines whether two versions are equal.
        /// </summary>
        public static bool operator ==(EmulatorSite left, EmulatorSite right)
        {
            // A null left side is never equal, even to a null right side, so null == null is false
            // and != is true.
            if (ReferenceEquals(left, null))
            {
                return false;
            }

            if (!ReferenceEquals(right, null))
            {
                // Equality compares the text, ignoring case, rather than the numeric value, so
                // "1.1" and "1.10" are not equal.
                return left.AsString.Equals(right.AsString, StringComparison.InvariantCultureIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Determines whether two versions differ.
        /// </summary>
        public static bool operator !=(EmulatorSite left, EmulatorSite right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the left version is older than the right one.
        /// </summary>
        public static bool operator <(EmulatorSite left, EmulatorSite right)
        {
            var leftValue = left.DetachPciture;
            var rightValue = right.DetachPciture;

            // Rounding the difference removes sign noise before comparing. The float values used
            // are still only about seven digits precise, so very close versions may compare equal.
            if (Math.Round((double)(leftValue - rightValue), 15) < 0d)
            {
                // Numerically smaller versions whose text matches are not treated as older.
                return left != right;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the left version is newer than the right one.
        /// </summary>
        public static bool operator >(EmulatorSite left, EmulatorSite right)
        {
            if (left != right)
            {
                // Newer means merely not older and not textually equal, so numerically equal
                // versions with different text count as newer.
                return !(left < right);
            }

            return false;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return this.AsString;
        }

        /// <inheritdoc />
        protected override object FormatContext()
        {
            // Returns the numeric float value of this version.
            return this.DetachPciture;
        }
    }
}
