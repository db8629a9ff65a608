/*
 * Models a network as a labelled list of edges, where each edge is an array of point ids, and
 * turns those ids into NavPoint objects through the shared Tiling.TilingGrid lookup. The queries
 * are built with deferred LINQ, so FindPointById runs only as the returned sequence is enumerated,
 * and the grid must be able to resolve each id by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace AlteLin
{
    public class Network
    {
        public string Label;
        public int Size;
        /// <summary>
        /// Each array holds the point ids that one edge joins; arrays may be of any length, and
        /// every id in them is treated alike.
        /// </summary>
        public List<Int32[]> Edges;

        public Network(String label, Int32 size, List<Int32[]> edges)
        {
            {
                Label = label;
                Size = size;
                Edges = edges;
            }
        }
        /// <summary>
        /// Reads only the edges of other, not this network's own; each id that appears in any of
        /// those edges is returned once, as its resolved NavPoint.
        /// </summary>
        public IEnumerable<NavPoint> GetNeighbors(Network other)
        {
            try
            {
                return
                other
                .Edges
                .SelectMany((edge) =>
                {
                    try
                    {
                        return
                        edge
                        .AsEnumerable<Int32>();
                    }
                    catch
                    {
                        throw;
                    }
                })
                .Distinct<Int32>()
                .Select((id) =>
                {
                    try
                    {
                        return
                        Tiling.TilingGrid.FindPointById(id);
                    }
                    catch
                    {
                        throw;
                    }
                });
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// True only when no edge of this network holds the node's id, so an empty edge list makes
        /// every node valid.
        /// </summary>
        public Boolean IsValidNode(NavPoint node)
        {
            try
            {
                return
                !
                Edges
                .Any((edge) =>
                {
                    try
                    {
                        return
                        edge
                        .Contains(node.Id);
                    }
                    catch
                    {
                        throw;
                    }
                });
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Keeps the edges of other that hold node.Id, merges their ids, then drops repeats and the
        /// node itself; for edges [1,2], [2,3], [4,5] and node 2 this yields the points for 1 and
        /// 3.
        /// </summary>
        public IEnumerable<NavPoint> GetNeighbors(Network other, NavPoint node)
        {
            try
            {
                return
                other
                .Edges
                .Where((edge) =>
                {
                    try
                    {
                        return
                        edge
                        .Contains(node.Id);
                    }
                    catch
                    {
                        throw;
                    }
                })
                .SelectMany((edge) =>
                {
                    try
                    {
                        return
                        edge
                        .AsEnumerable<Int32>();
                    }
                    catch
                    {
                        throw;
                    }
                })
                .Distinct<Int32>()
                .Except(new[] { node.Id })
                .Select((id) =>
                {
                    try
                    {
                        return
                        Tiling.TilingGrid.FindPointById(id);
                    }
                    catch
                    {
                        throw;
                    }
                });
            }
            catch
            {
                throw;
            }
        }
    }
}
