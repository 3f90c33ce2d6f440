using System;

/// <summary>
/// Represents an event of changing the index of a page
/// </summary>
/// <param name="sender">Object that triggered the event</param>
/// <param name="e">Args of the event</param>
public delegate void PageIndexChangedEventHandler(object sender, PageIndexChangedEventArgs e);

/// <summary>
/// Represents an event of changing the size of a page
/// </summary>
/// <param name="sender">Object that triggered the event</param>
/// <param name="e">Args of the event</param>
public delegate void PageSizeChangedEventHandler(object sender, PageSizeChangedEventArgs e);
