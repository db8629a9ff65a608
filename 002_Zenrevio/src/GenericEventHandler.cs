/*
 * Event callback shape following the standard sender-plus-EventArgs pattern.
 */
using System;

delegate void GenericEventHandler(object sender, EventArgs e);
