/*
 * Holds a license id, a label and an options box; only the three-argument constructor fills them.
 */
namespace CyvoTor.Lic
{
    internal class LicenseContext2
    {
        public LicenseId Host { get; set; }

        public string Label { get; set; }

        public NullableIntBox Options { get; set; }

        public LicenseContext2()
        {
        }

        public LicenseContext2(LicenseId host, string label, NullableIntBox options)
        {
            Host = host;
            Label = label;
            // A null options argument is replaced with an empty box.
            Options = options ?? new NullableIntBox(default(int?));
        }
    }
}
