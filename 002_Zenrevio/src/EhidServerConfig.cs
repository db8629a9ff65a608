/*
 * Configures an EHID server module in a Windows Forms panel. Two text boxes hold an address and an
 * axis tolerance. loadConfig fills them from XML, getControls exposes them beside labels, and
 * createConfig writes their current text back as child elements. The address box filters
 * keystrokes as they are typed. Reset sends a blocking hardware command, and port options come
 * from the nested enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;

internal partial class EhidServerConfig : HardwareModuleBase
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string Identifier()
    {
        return "ehid";
    }

    /// <summary>
    /// Only the address box gets the keystroke filter, so the tolerance box accepts any text.
    /// </summary>
    public EhidServerConfig()
    {
        this.addressBox = new TextBox();
        this.toleranceBox = new TextBox();
        this.addressBox.Width = 100;
        this.toleranceBox.Width = 38;
        this.addressBox.KeyPress += this.OnAddressKeyPress;
    }

    public override bool IsAvailable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return true;
        }
    }

    /// <summary>
    /// ExecuteBlocking makes the caller wait until command 512, aimed at this module, has run.
    /// </summary>
    public override void Reset()
    {
        HardwareCommand command = new HardwareCommand();
        command.SetCommandCode(512);
        command.SetTarget(this);
        command.ExecuteBlocking();
    }

    /// <summary>
    /// Setting Handled stops the character from reaching the box. Backspace is let through even
    /// when IsValidAddressCharacter rejects it, so typed text can still be deleted.
    /// </summary>
    private void OnAddressKeyPress(object sender, KeyPressEventArgs e)
    {
        if (!IsValidAddressCharacter(e.KeyChar.ToString()) && e.KeyChar != '\u0008')
        {
            e.Handled = true;
        }
    }

    public override IPanelView createImplementor(int index)
    {
        return new EhidServerImplementor(index);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string EnableSettingName()
    {
        return "ehid";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string Description()
    {
        return "EHID Server";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
    {
        return CyvoTor.GateSelectorEnum.DROPDOWN;
    }

    /// <summary>
    /// A value missing as both attribute and child element leaves the box with null text; an empty or missing tolerance falls back
    /// to DefaultTolerance (100).
    /// </summary>
    public override void loadConfig(XElement config)
    {
        XElement addressElement = config.Element("Address");
        // The attribute wins over the child element when both are present. Tolerance below follows
        // the same order.
        this.addressBox.Text = config.Attribute("address").GetValueOrNull() ?? ((addressElement != null) ? addressElement.Value : null);
        TextBox toleranceBox = this.toleranceBox;
        XAttribute xAttribute = config.Attribute("axis_tolerance");
        XElement toleranceElement = config.Element("Tolerance");
        toleranceBox.Text = ((xAttribute != null) ? xAttribute.Value : ((toleranceElement != null) ? toleranceElement.Value : null));
        // The fallback is written into the box itself, so a later createConfig saves "100" rather
        // than an empty Tolerance element.
        if (string.IsNullOrEmpty(this.toleranceBox.Text))
        {
            this.toleranceBox.Text = EhidServerConfig.DefaultTolerance.ToString();
        }
    }

    /// <summary>
    /// The iterator is lazy, so box text is read only when the caller enumerates. Both values are
    /// always written as elements, never as the attributes loadConfig also accepts.
    /// </summary>
    public override IEnumerable<XElement> createConfig()
    {
        XElement tolerance = new XElement("Tolerance");
        tolerance.Add(this.toleranceBox.Text);
        yield return tolerance;
        XElement address = new XElement("Address");
        address.Add(this.addressBox.Text);
        yield return address;
    }

    public override Control[] getControls(int index)
    {
        return new Control[]
        {
            this.getLabel("Address", index),
            this.addressBox,
            this.getLabel("Tolerance", index),
            this.toleranceBox
        };
    }

    /// <summary>
    /// Returns true without reading the boxes, because createConfig pulls their text directly.
    /// </summary>
    public override bool updateFromControls()
    {
        return true;
    }

    public override IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool isOutput, IOElementType elementType)
    {
        // Returns a fresh enumerator built with state -2 on every call.
        return new PortOptionEnumerator(-2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static EhidServerConfig()
    {
        EhidServerConfig.DefaultTolerance = 100;
    }

    private sealed partial class PortOptionEnumerator : IEnumerable<PortOption>, IEnumerator<PortOption>, IEnumerable, IDisposable, IEnumerator
    {
        /// <summary>
        /// Stores the starting state and the creating thread's id.
        /// </summary>
        [DebuggerHidden]
        public PortOptionEnumerator(int state)
        {
            this.state = state;
            this.threadId = Environment.CurrentManagedThreadId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerHidden]
        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// Forwards to MoveNextCore, which decides whether a next PortOption exists and sets
        /// current.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            return this.MoveNextCore();
        }

        PortOption IEnumerator<PortOption>.Current
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Rewinding is not supported, so any call throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Delegates to GetEnumeratorCore, which supplies the enumerator the caller iterates.
        /// </summary>
        [DebuggerHidden]
        IEnumerator<PortOption> IEnumerable<PortOption>.GetEnumerator()
        {
            return this.GetEnumeratorCore();
        }

        /// <summary>
        /// The non-generic path routes through the generic GetEnumerator, so both return the same
        /// kind of enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<PortOption>)this).GetEnumerator();
        }
    }
}
