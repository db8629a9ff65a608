/*
 * Looks up a per-id failure entry in a list whose XML shape is defined by the nested classes: a
 * failures root holding failure elements keyed by an integer id attribute. GetFailure does the
 * lookup, and HasFailures reduces the result to the entry's exclude flag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class FailureInvoker
{
    private static FailureModel.FailureList userFailures;

    /// <summary>The user's entry for this failure id, or null (no user failure list, or no entry).</summary>
    public static FailureModel.Failure2 GetFailure(BeldaLor.GlobalEntityId entityId)
    {
        // Find returns the first entry whose Id equals GetId(), so with duplicate ids only the
        // earliest counts; no match gives null.
        return entityId == null || userFailures == null ? null : userFailures.Failures.Find(f => f.Id == entityId.GetId());
    }

    /// <summary>True when the user's list excludes this failure, which is then not created.</summary>
    public static bool HasFailures(BeldaLor.GlobalEntityId entityId)
    {
        FailureModel.Failure2 failure = GetFailure(entityId);
        // A missing entry or a missing list counts as not excluded.
        return failure != null && failure.Exclude;
    }

    public class FailureModel
    {
        [Serializable]
        [XmlRoot("failures")]
        public class FailureList
        {
            /// <summary>
            /// XmlElement on a list puts each failure element directly under the root, with no
            /// wrapper element.
            /// </summary>
            [XmlElement("failure")]
            public List<Failure2> Failures { get; set; } = new List<Failure2>();
        }

        public class Failure2
        {
            [XmlAttribute("id")]
            public int Id { get; set; }

            [XmlAttribute("exclude")]
            public bool Exclude { get; set; }

            [XmlElement("description")]
            public string Description { get; set; }

            [XmlElement("help")]
            public string Help { get; set; }

            [XmlElement("groupName")]
            public string GroupName { get; set; }

            [XmlElement("groupMember")]
            public string GroupMember { get; set; }

            /// <summary>
            /// This is nullable, so a failure element with no ata child leaves it null rather than
            /// zero.
            /// </summary>
            [XmlElement("ata")]
            public short? Data { get; set; }

            [XmlElement("param")]
            public List<FailureParameter> Parameters { get; set; }
        }

        public class FailureParameter
        {
            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("value")]
            public double Value { get; set; }
        }
    }
}
