/*
 * Models an altitude profile along a distance axis as an ordered list of NodeManager segments.
 * Each segment has a start distance, a bottom and top altitude, and either a path angle or
 * polynomial coefficients. Callers map distance to altitude and altitude to distance across the
 * list, read segment details at a distance, and apply altitude constraints. Applying a constraint
 * splits a segment and shifts the start distances of every segment after it. The static builders
 * create a single climb ramp or fold a list of descent constraints into the stack. They then
 * record the resulting angles back onto the constraint legs.
 */
using System.Collections.Generic;
using System.Linq;
using BeldaLor;
using CyvoTor;
using Math = System.Math;

using System;
using System.Text;

namespace ZenreVio
{
    /// <summary>
    /// The image of a climb/descent stack. This allow arbitrary profiles to be computed, or any profile to be converted
    /// into a set of climb/descent stack with other levels at specific locations.
    /// </summary>
    public sealed class ImageStack
    {
        /// <summary>
        /// Set only by the constructors; SearchConnection reads it to pick between a segment's top
        /// altitude and its bottom altitude.
        /// </summary>
        private bool     propStoreLength;                      // Are all levels stored as top alt?
        /// <summary>
        /// Segments are kept in order of increasing start distance, and most lookups rely on that
        /// order; the last entry is the one that ends at the profile's top altitude.
        /// </summary>
        private List<NodeManager> parentVersion      = new List<NodeManager>();

        /// <summary>
        /// Makes an empty stack; only code in this class can call it.
        /// </summary>
        private ImageStack(bool parentVersion)
        {
            this.propStoreLength = parentVersion;
        }

        /// <summary>
        /// Creates a stack of one polynomial segment starting at distance zero; its path angle
        /// stays zero.
        /// </summary>
        public ImageStack(double[] parentVersion, double propStoreLength, double keywordsMap, bool dataAvailable)
        {
            this.propStoreLength = dataAvailable;
            this.parentVersion.Add(new NodeManager(parentVersion, 0, propStoreLength, keywordsMap, false));
        }

        /// <summary>
        /// Creates a stack of one angle-based segment starting at distance zero that runs from the
        /// bottom altitude to the top altitude.
        /// </summary>
        public ImageStack(float parentVersion, double propStoreLength, double keywordsMap)
        {
            this.propStoreLength = false;
            this.parentVersion.Add(new NodeManager(parentVersion, 0, propStoreLength, keywordsMap, false, false));
        }

        /// <summary>
        /// Returns the distance at which the last segment reaches its top altitude; topDist stays 0
        /// when that segment cannot reach it, for example a level segment whose top differs from
        /// its bottom.
        /// </summary>
        public double FormatContext()
        {
            NodeManager climbDescent = parentVersion.Last();
            climbDescent.SortDeployment(climbDescent.keywordsMap, out var topDist);

            return topDist;
        }

        /// <summary>
        /// Return climb/descent stacks
        /// </summary>
        internal IEnumerable<IconAttribute.ProcessInfo> DetachPciture()
        {
            // For each segment, yields its bottom label at its start distance and its top label at
            // the distance where its top altitude is reached; segments with no label yield
            // nothing.
            foreach (NodeManager p in parentVersion)
            {
                if (p.namesAvailable != null)
                {
                    yield return new IconAttribute.ProcessInfo(p.namesAvailable, p.parentVersion);
                }

                if (p.generatorAvailable != null)
                {
                    p.SortDeployment(p.keywordsMap, out var topDist);
                    yield return new IconAttribute.ProcessInfo(p.generatorAvailable, topDist);
                }
            }
        }

        /// <summary>
        /// Splits the top segment so that a 1° segment, lasting keywordsMap/8 distance units,
        /// starts where it reaches parentVersion; propStoreLength is not read.
        /// </summary>
        internal void BatchBuildStub(int parentVersion, int propStoreLength, int keywordsMap, int dataAvailable)
        {
            // Segments are searched from the last one backward, so the index found is the highest
            // segment that spans the altitude.
            int state = CheckActivator(parentVersion, out var distance);

            // The fix is only possible on the last stack
            if (state != this.parentVersion.Count - 1)
            {
                // Returns without change when the altitude lies in an earlier segment or in none
                // (-1).
                return;
            }

            NodeManager last = this.parentVersion[state];

            // State verification
            if (last.CheckActivator != IconAttribute.parentVersion)
            {
                return;
            }

            // Example: keywordsMap 80 gives a 10-unit insert; extra is the altitude gained over
            // those 10 units at 1°, that is 10 × tan(1°) × nextLock.
            double timeCreep = keywordsMap / 8d;

            double extra = timeCreep * Math.Tan(Math.PI / 180) * PackageDictionary.nextLock;

            // Gives up when the raised altitude would pass the dataAvailable limit, so the stack
            // is left unchanged.
            if (parentVersion + extra > dataAvailable)
            {
                return;
            }

            // Create the current climb/descent
            NodeManager newN = new NodeManager(
                (float) last.CheckActivator,
                last.parentVersion,
                last.propStoreLength,
                parentVersion,
                false,
                false);

            // Create the cruise part
            NodeManager level = new NodeManager(
                1f,
                distance,
                parentVersion,
                parentVersion + extra,
                false,
                false);

            // Only the new 1° segment gets a top label here; the lower part (newN) keeps none.
            level.generatorAvailable = NetworkConverter.AttachTemplate(194118);

            // Fix the last climb/descent distances
            if (newN.propStoreLength != newN.keywordsMap)
            {
                // It is necessary only if climbDescent is not already level
                this.parentVersion.Insert(this.parentVersion.Count - 1, newN);
            }

            // Both inserts go just before the last segment, so the order ends up lower part, then
            // the 1° segment, then the shortened top segment.
            this.parentVersion.Insert(this.parentVersion.Count - 1, level);

            // The top segment now starts at the 1° segment's end altitude and distance, so the
            // three pieces join end to end.
            last.propStoreLength = level.keywordsMap;                                  // Active upper part of the climb/descent
            last.parentVersion = level.parentVersion + timeCreep;          // Active upper part of the climb/descent
        }

        /// <summary>
        /// Returns the altitude at a distance, or null when the distance is past the top-of-climb
        /// distance or before the first segment's start.
        /// </summary>
        public double? FindSelection(double parentVersion)
        {
            int index = LoadMethod(parentVersion);

            if (index == -1)
            {
                return null;
            }

            return this.parentVersion[index].ToggleProject(parentVersion);
        }

        /// <summary>
        /// Reports the start distance, bottom altitude and path angle of the segment at a distance;
        /// past the end, it uses the last segment instead.
        /// </summary>
        public void AddMenu(double parentVersion, out double propStoreLength, out int keywordsMap, out float dataAvailable, out bool activePath, out bool managerLength)
        {
            int index = LoadMethod(parentVersion);

            if (index == -1)
            {
                index = this.parentVersion.Count() - 1;
            }

            NodeManager p = this.parentVersion[index];
            propStoreLength = p.parentVersion;
            keywordsMap = (int) p.propStoreLength;
            dataAvailable = (float) p.CheckActivator;
            // True at the first segment, or when the segment before this one is level.
            activePath = index == 0 || this.parentVersion[index - 1].activePath;
            // True only for an unprotected last segment that still has the default angle, which is
            // the state BatchBuildStub requires.
            managerLength = index == this.parentVersion.Count() - 1 && !p.managerLength && p.CheckActivator == IconAttribute.parentVersion;
        }

        public int SearchConnection(double parentVersion)
        {
            int index = LoadMethod(parentVersion);

            // Gives 0 for a distance beyond the profile; otherwise the top or bottom altitude, cut
            // down to an int.
            return index != -1 ? (int) (propStoreLength ? this.parentVersion[index].keywordsMap : this.parentVersion[index].propStoreLength) : 0;
        }

        /// <summary>
        /// Finds the segment at a distance: the last segment whose start is at or below it.
        /// Negative distances give 0. The result is -1 before the first segment's start or past the
        /// top-of-climb distance.
        /// </summary>
        private int LoadMethod(double parentVersion)
        {
            if (parentVersion < 0.0)
            {
                return 0;
            }

            for (int i = 0; i < this.parentVersion.Count; i++)
            {
                if (parentVersion < this.parentVersion[i].parentVersion)
                {
                    return i - 1;
                }
            }

            // Distances in the last segment are checked against its top-of-climb distance rather
            // than against any stored end.
            if (parentVersion > FormatContext())
            {
                return -1;
            }

            return this.parentVersion.Count - 1;
        }

        /// <summary>
        /// Finds the segment spanning an altitude, searching from the last one so the highest match
        /// wins; the distance where that altitude is reached comes out through propStoreLength.
        /// </summary>
        public int CheckActivator(double parentVersion, out double propStoreLength)
        {
            for (int i = this.parentVersion.Count - 1; i >= 0; i--)
            {
                if (this.parentVersion[i].SortDeployment(parentVersion, out propStoreLength))
                {
                    return i;
                }
            }

            // Not found: the distance is 0, and the index is 0 below the first bottom altitude or
            // -1 otherwise.
            propStoreLength = 0;

            if (this.parentVersion.Count > 0)
            {
                if (parentVersion < this.parentVersion[0].propStoreLength)
                {
                    return 0;                          // Before start: the first
                }
            }

            return (-1);                               // After the end; beyond top
        }

        /// <summary>
        /// Returns the path angle in degrees of the segment at a distance, and outputs the start of
        /// the next segment whose start differs from this one's, or null if none does.
        /// </summary>
        public double? InsertNode(double parentVersion, out double? propStoreLength)
        {
            propStoreLength = null;
            int i = LoadMethod(parentVersion);

            if (i < 0)
            {
                return null;
            }

            int j = i;

            // Zero-length segments that share a start distance are stepped over, so the output is
            // a real boundary.
            do
            {
                j++;

                if (j >= this.parentVersion.Count)
                {
                    propStoreLength = null;
                    break;
                }

                propStoreLength = this.parentVersion[j].parentVersion;
            } while (propStoreLength == this.parentVersion[i].parentVersion);

            return this.parentVersion[i].CheckActivator;
        }

        /// <summary>
        /// Applies an altitude constraint at a distance. If the current segment already meets it,
        /// nothing changes. Otherwise a level piece is inserted at the altitude, and it lasts until
        /// the constraint distance.
        /// </summary>
        public void SortDeployment(double parentVersion, int propStoreLength, AlttypeEnum keywordsMap)
        {
            int index = LoadMethod(parentVersion);

            if (index == -1)
            {
                index = this.parentVersion.Count - 1;
            }

            // Asap constraints always fail this test, so they always go on to the split below.
            if (this.parentVersion[index].InsertNode(parentVersion, propStoreLength, keywordsMap))
            {
                return;
            }

            // Check whether we are still within a climb or descent
            index = CheckActivator(propStoreLength, out var distance);

            // A split happens only when some segment reaches the altitude before the constraint
            // distance; otherwise the call does nothing.
            if ((index != -1) && (distance < parentVersion))
            {
                NodeManager n = this.parentVersion[index];

                // A reach distance of 0 means there is no lower part to keep, so the segment
                // becomes a level piece followed by the rest.
                if (distance == 0)
                {
                    // Fix the climbDescent
                    NodeManager pre = new NodeManager(null, distance, propStoreLength, propStoreLength, true);

                    NodeManager post = new NodeManager(
                        n.dataAvailable,
                        parentVersion,
                        propStoreLength,
                        n.keywordsMap,
                        false)
                    {
                        generatorAvailable = n.generatorAvailable
                    };

                    // Shift subsequent distances
                    double dDist = post.parentVersion;

                    // Insert the result
                    this.parentVersion.RemoveAt(index);
                    // Inserting post and then pre at the same index leaves pre first.
                    this.parentVersion.Insert(index, post);
                    this.parentVersion.Insert(index, pre);

                    // Later segments move by the full constraint distance, since the level piece
                    // runs from 0 to there.
                    for (int i = index + 2; i < this.parentVersion.Count; i++)
                    {
                        this.parentVersion[i].parentVersion += dDist;
                    }
                }
                else
                {
                    // Close the climbDescent and compute new levelDescent
                    NodeManager penPost = new NodeManager(
                        n.dataAvailable,
                        n.parentVersion,
                        n.propStoreLength,
                        propStoreLength,
                        false);

                    NodeManager ante = new NodeManager(null, distance, propStoreLength, propStoreLength, true);

                    NodeManager post = new NodeManager(
                        n.dataAvailable,
                        parentVersion,
                        propStoreLength,
                        n.keywordsMap,
                        false);
                    // The level piece's length; example: reach at 30 and constraint at 50 shift
                    // every later segment by 20.
                    double dDist = post.parentVersion - ante.parentVersion;

                    // Insert the result
                    this.parentVersion.RemoveAt(index);
                    // Insert order puts penPost, then ante, then post at the old index, with the
                    // top label kept on post.
                    post.generatorAvailable = n.generatorAvailable;
                    this.parentVersion.Insert(index, post);
                    this.parentVersion.Insert(index, ante);
                    this.parentVersion.Insert(index, penPost);

                    for (int i = index + 3; i < this.parentVersion.Count; i++)
                    {
                        this.parentVersion[i].parentVersion += dDist;
                    }
                }
            }
        }

        /// <summary>
        /// The climb ramp from the altitude at the start distance up to the cruise altitude, on the profile's
        /// path angle as ToggleProject lays the descent.
        /// </summary>
        internal static ImageStack CloseDisk(int cruiseAltitude, int startAltitude, double climbStart)
        {
            // A single default-angle segment from startAltitude up to cruiseAltitude.
            ImageStack stack = new ImageStack(IconAttribute.parentVersion, startAltitude, cruiseAltitude);
            // Moves the ramp's start from distance 0 to climbStart.
            stack.parentVersion[0].parentVersion = climbStart;
            return stack;
        }

        /// <summary>
        /// Builds a profile from descent constraints, given as altitude, distance and type, below a
        /// cruise altitude, starting at the first leg's altitude. Each constraint the stack doesn't
        /// already meet gets a new segment, then angles are written back to the legs.
        /// </summary>
        internal static ImageStack ToggleProject(List<IconAttribute.ViewInfo> parentVersion, int propStoreLength, Leg keywordsMap)
        {
            ImageStack stack = new ImageStack(IconAttribute.parentVersion, keywordsMap.alt.Value, propStoreLength);
            NodeManager firstClimbDescent = stack.parentVersion[0];
            // Links each inserted segment to the leg before its constraint, so that leg can later
            // receive the segment's angle.
            Dictionary<NodeManager, Leg> keywordBegin = new Dictionary<NodeManager, Leg>();
            List<IconAttribute.ViewInfo> processed = new List<IconAttribute.ViewInfo>();

            bool modified;

            // It is possible that two rise/descent could merge, so iterate until a steady state is reached.
            do
            {
                // Reset to true each pass and cleared when a segment is inserted, so the loop
                // repeats until a pass inserts nothing; processed stops any constraint from being
                // inserted twice.
                modified = true;

                for (int i = 0; i < parentVersion.Count; i++)
                {
                    IconAttribute.ViewInfo astRise = parentVersion[i];
                    Leg last = i != 0 ? parentVersion[i - 1].managerLength : keywordsMap;

                    // Constraints above the cruise altitude are skipped.
                    if (astRise.parentVersion > propStoreLength)
                    {
                        continue;
                    }

                    int index;

                    // Insert the AST descent in the stack
                    if (processed.Contains(astRise))
                    {
                        continue;
                    }

                    index = stack.LoadMethod(astRise.propStoreLength);

                    if (index == -1)
                    {
                        index = stack.parentVersion.Count() - 1;
                    }

                    bool lastLevel = index == stack.parentVersion.Count() - 1;
                    NodeManager targetClimbDescent = stack.parentVersion[index];

                    // A constraint the segment already meets is skipped, unless its leg already
                    // has a descent angle set.
                    if (astRise.managerLength._descendPathDegree == null && targetClimbDescent.InsertNode(astRise.propStoreLength, astRise.parentVersion, astRise.keywordsMap))
                    {
                        continue;
                    }

                    // CFMU profile descent already in stack: ignore.
                    // What follows is risky: One must assume the stack has the right distances...
                    bool isFpa = astRise.managerLength.fpa != null || (i == 0 && keywordsMap.isLanding);

                    modified = false;
                    processed.Add(astRise);

                    // Create a new level for the start of the descent
                    double verticalSpeed = (astRise.parentVersion - targetClimbDescent.propStoreLength) / PackageDictionary.nextLock;           // delH/delD
                    // Angle in degrees from the segment's start to the constraint; example: 2000
                    // altitude units over 20 distance units gives atan(2000/nextLock/20).
                    float pathGenerator = (float) (Math.Atan(verticalSpeed / (astRise.propStoreLength - targetClimbDescent.parentVersion)) * 180 / Math.PI);

                    NodeManager device = new NodeManager(
                        pathGenerator,
                        targetClimbDescent.parentVersion,
                        targetClimbDescent.propStoreLength,
                        astRise.parentVersion,
                        verticalSpeed == 0 /* level part */,
                        isFpa);

                    // The previous leg, or the first leg for the first constraint, receives this
                    // segment's angle after the loop.
                    keywordBegin[device] = last;

                    // Insert it in the stack.
                    stack.parentVersion.Insert(index, device);

                    // The target segment now starts at the constraint point, and the new segment
                    // fills the stretch below it.
                    targetClimbDescent.propStoreLength = astRise.parentVersion;                       // create
                    targetClimbDescent.parentVersion = astRise.propStoreLength;

                    // The last segment keeps its angle here; it is set after the loop from the
                    // last leg.
                    if (!lastLevel) // If not last level
                    {
                        verticalSpeed = (targetClimbDescent.keywordsMap - astRise.parentVersion) / PackageDictionary.nextLock;
                        // After the insert, index+2 is the segment following the target, and its
                        // start is where the target must reach its top altitude.
                        double topDist = stack.parentVersion[index + 2].parentVersion;
                        pathGenerator = (float) (Math.Atan(verticalSpeed / (topDist - astRise.propStoreLength)) * 180 / Math.PI);
                        targetClimbDescent.CheckActivator = pathGenerator;
                    }
                }
            } while (!modified);

            // Update the AST descents
            if (parentVersion.Count > 0)
            {
                // Copies each inserted segment's angle in degrees onto its linked leg.
                foreach (KeyValuePair<NodeManager, Leg> climbDescent in keywordBegin)
                {
                    climbDescent.Value._descendPathDegree = (float) climbDescent.Key.CheckActivator;
                }

                IconAttribute.ViewInfo lastAstRise = parentVersion.Last();
                // firstClimbDescent is the original segment, which the inserts have moved toward
                // the end; it takes the last leg's angle, or the default.
                firstClimbDescent.CheckActivator = lastAstRise.managerLength._descendPathDegree ?? IconAttribute.parentVersion;
            }
            else if (keywordsMap != null)
            {
                firstClimbDescent.CheckActivator = keywordsMap._descendPathDegree ?? IconAttribute.parentVersion;
            }

            // The segment now first in the list is marked protected and gets the bottom label.
            stack.parentVersion[0].managerLength = true;
            stack.parentVersion[0].namesAvailable = NetworkConverter.AttachTemplate(194129);

            firstClimbDescent.generatorAvailable = NetworkConverter.AttachTemplate(194136);

            return stack;
        }

        /// <summary>
        /// Text dump: two header lines, one line per segment from NodeManager.GenerateStream, then
        /// a trailer line.
        /// </summary>
        internal string GenerateStream()
        {
            StringBuilder s = new StringBuilder();

            _ = s.AppendLine(NetworkConverter.AttachTemplate(193901));
            _ = s.AppendLine(NetworkConverter.AttachTemplate(194143));

            foreach (NodeManager cd in parentVersion)
            {
                _ = s.AppendLine(cd.GenerateStream());
            }

            _ = s.AppendLine(NetworkConverter.AttachTemplate(194094));

            return s.ToString();
        }

        /// <summary>
        /// Returns the list itself, so callers see later changes to the stack.
        /// </summary>
        internal IEnumerable<NodeManager> BatchBuildMethod()
        {
            return parentVersion;
        }
    }

    /// <summary>
    /// Define one climb or descent stack.
    /// </summary>
    internal sealed class NodeManager
    {
        internal double   parentVersion;               ///< The bottom distance of the stack
        internal double   propStoreLength;               ///< The bottom altitude
        internal double   keywordsMap;                  ///< The top altitude
        internal double[] dataAvailable;               ///< If computable, the function
        internal bool     activePath;              ///< Level part
        internal bool     managerLength;              ///< Protected stack. Can't modify.
        private double   parentNames;             ///< The climb or descent path angle
        internal string   generatorAvailable;              ///< The top level text
        internal string   namesAvailable;         ///< The bottom level text

        /// <summary>
        /// Polynomial segment; the path angle is left at 0 and the segment is not protected.
        /// </summary>
        internal NodeManager(double[] parentVersion, double propStoreLength, double keywordsMap, double dataAvailable, bool activePath)
        {
            this.dataAvailable = parentVersion;
            this.parentVersion = propStoreLength;
            this.propStoreLength = keywordsMap;
            this.keywordsMap = dataAvailable;
            this.activePath = activePath;
        }

        /// <summary>
        /// Create a climb/descent: AST end.
        /// </summary>
        internal NodeManager(float parentVersion, double propStoreLength, double keywordsMap, double dataAvailable, bool activePath, bool managerLength)
        {
            // The angle is given in degrees and stored in radians through CheckActivator.
            this.CheckActivator = parentVersion;
            this.parentVersion = propStoreLength;
            this.propStoreLength = keywordsMap;
            this.keywordsMap = dataAvailable;
            this.activePath = activePath;
            this.managerLength = managerLength;
        }

        /// <summary>
        /// Raw angle in radians, which the tangent formulas use.
        /// </summary>
        internal double LoadMethod
        {
            get => this.parentNames;
            set => this.parentNames = value;
        }

        /// <summary>
        /// The same angle in degrees; example: setting 3 stores about 0.05236 rad.
        /// </summary>
        internal double CheckActivator
        {
            get => this.parentNames * 180 / Math.PI;
            set => this.parentNames = value * Math.PI / 180;
        }

        /// <summary>
        /// Tests whether the altitude at a distance meets an altitude constraint of the given type.
        /// </summary>
        internal bool InsertNode(double parentVersion, int propStoreLength, AlttypeEnum keywordsMap)
        {
            if (keywordsMap == AlttypeEnum.Asap)
            {
                return false;
            }

            double destAlt = this.ToggleProject(parentVersion);
            double closeAlt = Math.Abs(destAlt - propStoreLength);

            switch (keywordsMap)
            {
            case AlttypeEnum.Cross:
                return destAlt > propStoreLength;
            case AlttypeEnum.Over:
                return destAlt < propStoreLength;
            default:
                // Any type other than Asap, Cross or Over counts as met when within 100 of the
                // altitude.
                return closeAlt < 100;                    // i.e. On AT
            }
        }

        /// <summary>
        /// Compute the distance for a given alt
        /// </summary>
        public bool SortDeployment(double parentVersion, out double propStoreLength)
        {
            // Maps an altitude to the distance where this segment reaches it, returning false when
            // the altitude lies outside bottom..top.
            propStoreLength = 0;

            // A level segment only matches its own altitude, at its start distance.
            if (activePath)
            {
                if (this.propStoreLength == parentVersion)
                {
                    propStoreLength = this.parentVersion;
                    return true;
                }
            }

            if (parentVersion < this.propStoreLength || parentVersion > keywordsMap)
            {
                return false;
            }

            if (dataAvailable == null)
            {
                // It is an exact function. We just invert it
                double dAlt = parentVersion - this.propStoreLength;
                // Inverts the linear form: the distance is the start plus dAlt / (tan(angle) ×
                // nextLock); the angle must not be 0 here.
                propStoreLength = dAlt / (Math.Tan(LoadMethod) * PackageDictionary.nextLock) + this.parentVersion;

                return true;
            }

            // Reciprocal function
            double[] inverse = BeldaLor.util.integrate(dataAvailable);
            // The coefficients are integrated, evaluated at the target altitude and at the bottom
            // altitude in thousands, and the difference is added to the start distance.
            double tAlt = BeldaLor.util.solvePoly(parentVersion / 1000.0, inverse);
            double bAlt = BeldaLor.util.solvePoly(this.propStoreLength / 1000.0, inverse);
            propStoreLength = tAlt - bAlt + this.parentVersion;

            return true;
        }

        /// <summary>
        /// Altitude at a distance within this segment.
        /// </summary>
        internal double ToggleProject(double parentVersion)
        {
            if (activePath)
            {
                return propStoreLength;
            }

            if (dataAvailable == null)
            {
                // Linear climb from the bottom altitude; unlike the polynomial branch, the result
                // is not capped at the top altitude.
                return propStoreLength + Math.Tan(LoadMethod) * (parentVersion - this.parentVersion) * PackageDictionary.nextLock;
            }

            // Solve inverse polynomial
            double slope = BeldaLor.util.solvePoly(propStoreLength / 1000.0, dataAvailable);
            // The polynomial evaluated at the bottom altitude in thousands is used as a fixed
            // distance per 1000 altitude, so altitude rises linearly from the start.
            double destAlt = propStoreLength + 1000.0 * (parentVersion - this.parentVersion) / slope;

            return destAlt > keywordsMap ? keywordsMap : destAlt;
        }

        /// <summary>
        /// One line holding start distance, bottom altitude, top altitude and angle in degrees,
        /// with separators from AttachTemplate.
        /// </summary>
        internal string GenerateStream()
        {
            StringBuilder s = new StringBuilder();

            _ = s.Append(NetworkConverter.AttachTemplate(194037))
                .Append(parentVersion)
                .Append(NetworkConverter.AttachTemplate(194054))
                .Append(propStoreLength)
                .Append(NetworkConverter.AttachTemplate(194054))
                .Append(keywordsMap)
                .Append(NetworkConverter.AttachTemplate(194054))
                .Append(parentNames * 180 / Math.PI)
                .AppendLine(NetworkConverter.AttachTemplate(194073));

            return s.ToString();
        }
    }
}
