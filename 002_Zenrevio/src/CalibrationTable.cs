using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using SharpAdditions;

public class CalibrationTable : IntBlockTable
{
    /// <summary>Calibration points (Start = input, End = output, Tag = raw input).</summary>
    public IntBlock[] calibrationOutputData = new IntBlock[0];

    public int[] analogModifier;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CalibrationTable(params int[] ioElementCounts) : base(ioElementCounts) { }

    public CalibrationTable(XElement source) : base(Array.Empty<int>())
    {
        // Each calibration element becomes one block; an empty source gives an empty table,
        // replacing any data set by the base constructor.
        XNode[] all = source.Descendants("calibration").ToArray();
        var cals = new List<IntBlock>();
        foreach (XElement node in all)
        {
            // Margin and rawInput default to 0 when their attribute is absent or not a valid
            // integer, since TryParse writes 0 on failure.
            int margin = 0;
            int rawInput = 0;
            var marginNode = node.Attribute("margin");
            if (marginNode != null)
            {
                int.TryParse(marginNode.Value, out margin);
            }
            var inputNode = node.Attribute("rawInput");
            if (inputNode != null) 
            {
                int.TryParse(inputNode.Value, out rawInput);
            }
            // The input and output attributes are required: a missing one throws
            // NullReferenceException and a non-integer one FormatException, so no partial table is
            // built.
            cals.Add(new IntBlock() { Start = int.Parse(node.Attribute("input").Value), End = int.Parse(node.Attribute("output").Value), marginOfError = margin, Tag = rawInput });
        }
        calibrationOutputData = cals.ToArray();
    }

    /// <summary>
    /// The calibration panel of a gauge: one row a calibration point, its output and the input
    /// that gives it, which the user sets. The hardware configuration adds the gauge's board and
    /// port controls above the rows.
    /// </summary>
    public System.Windows.Forms.Control getConfig(CyvoTor.Gauge gauge, CyvoTor.HardwareAddress address)
    {
        const int firstRow = 75, rowHeight = 26;
        var box = new System.Windows.Forms.GroupBox { Text = gauge.Name, Width = 850 };
        for (int i = 0; i < calibrationOutputData.Length; i++)
        {
            int index = i;
            var output = new System.Windows.Forms.Label { Text = calibrationOutputData[i].End.ToString(), AutoSize = true, Location = new System.Drawing.Point(10, firstRow + i * rowHeight + 3) };
            var input = new System.Windows.Forms.NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, Value = calibrationOutputData[i].Start, Location = new System.Drawing.Point(240, firstRow + i * rowHeight) };
            input.ValueChanged += (sender, e) => calibrationOutputData[index].Start = (int)input.Value;
            box.Controls.Add(output);
            box.Controls.Add(input);
        }
        box.Height = firstRow + calibrationOutputData.Length * rowHeight + 10;
        return box;
    }

    /// <summary>
    /// The output for an input: straight between the (input, output) pairs the table was made
    /// from, held at the first or last output outside them; 0 for an empty table.
    /// </summary>
    public double ComputeRatio(double input)
    {
        if (Blocks.Length == 0)
            return 0;
        if (input <= Blocks[0].Start)
            return Blocks[0].End;
        for (int i = 1; i < Blocks.Length; i++)
        {
            if (input <= Blocks[i].Start)
                return Blocks[i - 1].End + (input - Blocks[i - 1].Start) * (Blocks[i].End - Blocks[i - 1].End) / (Blocks[i].Start - Blocks[i - 1].Start);
        }
        return Blocks[Blocks.Length - 1].End;
    }

    /// <summary>Calibrated once it holds at least one calibration point.</summary>
    public bool calibrated()
    {
        return calibrationOutputData.Length > 0;
    }

    /// <summary>The calibrator element the XElement constructor reads back.</summary>
    public XElement toXml()
    {
        return new XElement("calibrator", calibrationOutputData.Select(b => new XElement("calibration",
            new XAttribute("input", b.Start), new XAttribute("output", b.End),
            new XAttribute("margin", b.marginOfError), new XAttribute("rawInput", b.Tag))));
    }
}
