using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public partial class MainForm : Form
{
	public MainForm()
	{
		this.InitializeComponent();
		this.RefreshLog();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		// Clearing the shared reference lets the next caller create a new window instead of
		// reusing this closed, disposed one.
		MainForm.Instance = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CloseButton_Click(object sender, EventArgs e)
	{
		base.Close();
	}

	private static List<string> loggedMessages = new List<string>();

	public static MainForm Instance;

	private IContainer components;

	private Button openButton;

	private Button closeButton;

	private TextBox logTextBox;
}
