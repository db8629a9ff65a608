/// <summary>
/// Event callback that takes a sender and NotificationEventArgs and returns nothing.
/// </summary>
internal delegate void NotificationEventHandler(object sender, NotificationEventArgs e);
