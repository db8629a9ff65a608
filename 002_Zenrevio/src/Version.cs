using System;
using System.Globalization;
using System.Linq;

internal class Version : ValueObject<Version>
{
    private readonly string _version;

    public string Tag
    {
        get { return _version; }
    }

    public Version(string version)
    {
        if (string.IsNullOrWhiteSpace(version))
        {
            throw new ArgumentException("Version text null/empty.", "version");
        }

        _version = version;
    }

    public float Weight
    {
        get
        {
            // Only the text after the last slash or backslash is weighed, so "builds/1.2.3" and
            // "1.2.3" get the same weight.
            var text = _version.Split(new char[] { '\\', '/' }).Last().Trim();
            var parts = text.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            double weight = 0;
            double scale = 1;

            // Each part is worth a thousandth of the one before: "1.2.3" gives 1 + 0.002 +
            // 0.000003 = 1.002003. A part that is not a number adds nothing but still shifts the
            // scale.
            foreach (var part in parts)
            {
                int value;
                if (int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    weight += value * scale;
                }

                scale /= 1000;
            }

            return (float)Math.Round(weight, 9);
        }
    }

    public override string ToString()
    {
        return Tag;
    }

    /// <summary>
    /// Equality goes by weight, not by tag text, so "1.2" and "1.2.0" count as equal.
    /// </summary>
    protected override object GetEqualityComponent()
    {
        return Weight;
    }

    public static bool operator ==(Version v1, Version v2)
    {
        if (ReferenceEquals(v1, v2))
        {
            return true;
        }

        if (ReferenceEquals(v1, null) || ReferenceEquals(v2, null))
        {
            return false;
        }

        return v1.Weight == v2.Weight;
    }

    public static bool operator !=(Version v1, Version v2)
    {
        return !(v1 == v2);
    }

    public static bool operator <(Version v1, Version v2)
    {
        return v1.Weight < v2.Weight;
    }

    public static bool operator >(Version v1, Version v2)
    {
        return v1.Weight > v2.Weight;
    }
}
