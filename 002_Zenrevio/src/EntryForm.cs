/*
 * A Windows Forms dialog holding two text boxes, three buttons, two radio buttons and two labels.
 * Four event handlers for value, option, text and selection changes all call UpdateControls, so
 * every such change refreshes the form in the same way. The constructor records a read-only flag
 * before building the controls, and the form exposes Caption, SearchText and IsDirty to its
 * callers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public partial class EntryForm : Form
{
	private readonly bool _option;

	private IContainer components;

	private TextBox textBox1;

	private Button button1;

	private Label label1;

	private Button button2;

	private Button button3;

	private RadioButton radioButton1;

	private RadioButton radioButton2;

	private Label label2;

	private TextBox textBox2;

	public string Caption
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;

		// Caption can be set only from inside the form; code outside can only read it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set;
	}

	public string SearchText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;

		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public bool IsDirty
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;

		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleValueChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleOptionChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleTextChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleSelectionChanged(object sender, EventArgs e)
	{
		UpdateControls();
	}

	public EntryForm(bool option = false)
	{
		// The flag is stored before InitializeComponent runs, so it already holds the caller's
		// value while the controls are being built.
		_option = option;
		InitializeComponent();
	}
}
