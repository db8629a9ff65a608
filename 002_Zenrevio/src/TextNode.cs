/*
 * Each TextNode stores a position, cell, word, factor and repeat flag, plus a link back to the
 * node before it, so the nodes form a backward chain. CollectSpans walks that chain to recover the
 * nodes in order. It then asks SpatialGrid.Instance for the indices each node covers and yields
 * one Span per index, tagged with that node's word.
 */
using System.Collections.Generic;

public partial class LayoutEngine
{
    public class TextNode
    {
        private int position;

        private int cell;

        private string word;

        private double factor;

        /// <summary>
        /// Null marks the first node of a chain.
        /// </summary>
        private TextNode previous;

        private bool isRepeat;

        public override string ToString() => $@"{position},{cell}{(isRepeat ? "Repeat" : "")}";

        internal IEnumerable<ResolveResult.Span> CollectSpans(int end)
        {
            var l = new List<TextNode>();

            for (var s = this; s != null; s = s.previous)
            {
                // Inserting at the front turns the backward walk into a list that runs from the
                // oldest node to this one.
                l.Insert(0, s);
            }

            for (var i = 0; i < l.Count; i++)
            {
                var d = l[i];
                var s = d.position;
                // Each node's range ends where the next node begins, and the last node's range
                // ends at end. For example, positions 0, 4 and 9 with end 12 give the ranges 0–4,
                // 4–9 and 9–12.
                var e = i == l.Count - 1 ? end : l[i + 1].position;
                foreach (var index in SpatialGrid.Instance.RangeIndices(d.cell, s, e))
                {
                    yield return new ResolveResult.Span(index, d.word);
                }
            }
        }

        private TextNode(int position, int cell, string word, double factor, bool isRepeat, TextNode previous)
        {
            this.position = position;
            this.cell = cell;
            this.previous = previous;
            this.factor = factor;
            this.word = word;
            this.isRepeat = isRepeat;
        }
    }
}
