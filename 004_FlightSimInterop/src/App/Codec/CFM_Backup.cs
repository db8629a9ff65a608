/*
 * Plain data types: a job that carries a name and a BackgroundWorker, a text item, and
 * weather-condition records. Each WeatherCondition subclass passes its own one-letter code to the
 * base constructor. Most members are fields or simple accessors with no validation.
 */
namespace App.Codec {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    internal class NavDataJob : WorkerBase {
        private List<WorkItem> items = new List<WorkItem>();
        private SourceKind sourceKind;
        private string jobName;
        private BackgroundWorker worker;

        public string GetJobName() {
            return this.jobName;
        }

        public BackgroundWorker GetWorker() {
            return this.worker;
        }

        /// <summary>
        /// The job never creates its own worker. Until a caller passes one in here, GetWorker
        /// returns null.
        /// </summary>
        public void SetWorker(BackgroundWorker h) {
            this.worker = h;
        }

        private enum ProcedureKind {
            APT,
            NAV
        }

        private enum SourceKind {
            Invalid,
            Install,
            External
        }
    }

    internal class TextItem : EvaluatorBase {
        public string label;

        /// <summary>
        /// The compatibility level argument is ignored. The result is always the label field, which
        /// may be null.
        /// </summary>
        public string Render(CompatibilityLevel b) {
            return this.label;
        }
    }

    internal class TimedItem : EvaluatorBase {
        private DateTime timestamp;
    }

    internal class RankedCondition : WeatherCondition {
        /// <summary>
        /// Reads and writes the internal rank field directly, so the base type sees the same value.
        /// </summary>
        public int Rank {
            get {
                return this.rank;
            }
            set {
                this.rank = value;
            }
        }

        /// <summary>
        /// Starts rank at 305. The overload taking an AltitudeSummary does not set rank itself.
        /// </summary>
        public RankedCondition() : base("D") {
            this.rank = 305;
        }

        public RankedCondition(AltitudeSummary f) : base("D", f) {
        }
    }

    internal class BaseCondition : WeatherCondition {
        public BaseCondition() : base("A") {
        }

        public BaseCondition(AltitudeSummary f) : base("A", f) {
        }
    }

    internal abstract partial class WeatherCondition : EvaluatorBase {
        public int Priority;
        public int? Threshold;
        internal int rank;
        private int? lowerBound;
        private int? upperBound;
        private string code;
        public int? Duration = 0;
        /// <summary>
        /// The defaults are wind severity None ('N'), shear Gradual ('G') and Duration 0 rather
        /// than null.
        /// </summary>
        private WindSeverityEnum windSeverity = WindSeverityEnum.None;
        private ShearSeverityEnum shearSeverity = ShearSeverityEnum.Gradual;

        /// <summary>
        /// Each member's byte value is a letter's ASCII code, so casting it to char gives that
        /// letter. For example, Gradual is 71, which is 'G'.
        /// </summary>
        public enum ShearSeverityEnum : byte {
            Gradual = (byte)'G',
            Instantaneous = (byte)'I',
            Moderate = (byte)'M',
            Steep = (byte)'S'
        }

        public enum WindSeverityEnum : byte {
            Heavy = (byte)'H',
            Light = (byte)'L',
            Moderate = (byte)'M',
            None = (byte)'N',
            Severe = (byte)'S'
        }

        /// <summary>
        /// Stores the code given by a subclass, for example "D" from RankedCondition or "A" from
        /// BaseCondition.
        /// </summary>
        public WeatherCondition(string f) {
            this.code = f;
        }
    }

    internal class ReadingRecord : EvaluatorBase {
        public int Index;
        public int? MinLevel;
        public int? MaxLevel;
    }

    internal class ReportRecord : EvaluatorBase {
        public int? StartLevel;
        public int? EndLevel;
        public int? Score;
        public string text;
    }
}
