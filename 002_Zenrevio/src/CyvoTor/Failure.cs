using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>ATA chapter(s) a failure belongs to.</summary>
    public class ATA
    {
        public readonly short[] chapters;

        public ATA(params short[] chapters)
        {
            this.chapters = chapters;
        }

        public ATA(int chapter) : this((short)chapter)
        {
        }

        public enum ATADisplayTypeEnum
        {
            TXT_CAPS_3
        }

        public override string ToString()
        {
            return string.Join("-", chapters.Select(c => c.ToString("00")));
        }

        /// <summary>TXT_CAPS_3: the chapters after "ATA ".</summary>
        public string ToString(ATADisplayTypeEnum type)
        {
            return "ATA " + ToString();
        }
    }

    /// <summary>Groups that arm or trigger several failures together.</summary>
    public enum FailGroupEnum
    {
        None,
        Emergency
    }

    /// <summary>
    /// A failure that the instructor, a trigger or the software can set; the element that owns it
    /// reads failed.
    /// </summary>
    public class Failure
    {
        private static readonly List<Failure> all = new List<Failure>();
        private static readonly Random random = new Random();

        public delegate void failureHandler();
        public event failureHandler onFail;
        public event failureHandler onReset;

        public readonly string id;
        public readonly GlobalEntityId entity;
        public readonly ATA ata;
        public readonly string description;
        public readonly string category;
        public readonly string groupMember;
        public readonly FailGroupEnum[] groups;
        public bool softwareOnly;
        public bool failed { get; private set; }

        /// <summary>The group a failure is listed under: its category.</summary>
        public string groupName
        {
            get { return category; }
        }

        public Failure(string id, GlobalEntityId entity, ATA ata, string description, string category, string groupMember, params FailGroupEnum[] groups)
        {
            this.id = id;
            this.entity = entity;
            this.ata = ata;
            this.description = description;
            this.category = category;
            this.groupMember = groupMember;
            this.groups = groups ?? new FailGroupEnum[0];
            all.Add(this);
        }

        /// <summary>A failure that the system logic raises (a warning's trigger), listed under its
        /// domain.</summary>
        public Failure(string id, FailDomainEnum domain)
            : this(id, null, null, id, domain.ToString(), null)
        {
        }

        /// <summary>Failure texts whose texts are in no file: each holds its own name, a key rather than a text.</summary>
        public const string CAT214FWC = "CAT214FWC";
        public const string SELCAL_FWC = "SELCAL_FWC";

        public static IEnumerable<Failure> getFailures()
        {
            return all;
        }

        public void set()
        {
            if (failed)
                return;
            failed = true;
            onFail?.Invoke();
        }

        /// <summary>Sets the failure (true) or resets it (false).</summary>
        public void set(bool failed)
        {
            if (failed)
                set();
            else
                reset();
        }

        /// <summary>
        /// The /edit/failure request: with "id" and "failed" (true or false) it sets or resets that
        /// failure; it answers with every failure and whether it is failed.
        /// </summary>
        public static System.Xml.Linq.XElement xmlHandler(Dictionary<string, string> parameters, out bool success)
        {
            success = true;
            string id, value;
            if (parameters.TryGetValue("id", out id) && parameters.TryGetValue("failed", out value))
            {
                Failure failure = all.FirstOrDefault(f => f.id == id);
                bool failed;
                if (failure == null || !bool.TryParse(value, out failed))
                    success = false;
                else
                    failure.set(failed);
            }
            return new System.Xml.Linq.XElement("failures", all.Select(f => new System.Xml.Linq.XElement("failure",
                new System.Xml.Linq.XAttribute("id", f.id),
                new System.Xml.Linq.XAttribute("group", f.groupName ?? ""),
                new System.Xml.Linq.XAttribute("failed", f.failed),
                f.description)));
        }

        /// <summary>A failure set by the system logic itself, not by the instructor: armed with no
        /// condition, so removing the returned armed failure is how the logic clears it again.</summary>
        public ArmedFailure softwareTrigger()
        {
            set();
            ArmedFailure armedFailure = new ArmedFailure { failures = new List<Failure> { this }, fired = true };
            armedFailure.register();
            return armedFailure;
        }

        /// <summary>This failure armed with no condition yet, for the instructor to give it its
        /// trigger (speed, altitude); a failure type may refuse (null) or preset the trigger.</summary>
        public virtual ArmedFailure getUsecase()
        {
            return new ArmedFailure { failures = new List<Failure> { this } };
        }

        public void reset()
        {
            if (!failed)
                return;
            failed = false;
            onReset?.Invoke();
        }

        /// <summary>Takes every armed failure that holds this failure off the list and resets it.</summary>
        public void removeAllActive()
        {
            foreach (ArmedFailure armedFailure in ArmedFailure.allArmedFailures())
                if (armedFailure.failures != null && armedFailure.failures.Contains(this))
                    armedFailure.remove();
            reset();
        }

        /// <summary>Sets one failure, picked at random among those not failed.</summary>
        public static void triggerRandom()
        {
            Failure[] candidates = all.Where(f => !f.failed && !f.softwareOnly).ToArray();
            if (candidates.Length > 0)
                candidates[random.Next(candidates.Length)].set();
        }

        public override string ToString()
        {
            return id;
        }
    }
}
