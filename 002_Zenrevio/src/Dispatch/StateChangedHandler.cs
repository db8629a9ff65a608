/*
 * Event-style handler that takes a sender and EventArgs.
 */
using System;

namespace Dispatch
{
	internal delegate void StateChangedHandler(object sender, EventArgs e);
}
