/// <summary>
/// Event callback that takes a sender and ErrorEventArgs and returns nothing.
/// </summary>
internal delegate void StatusEventHandler(object sender, ErrorEventArgs e);
