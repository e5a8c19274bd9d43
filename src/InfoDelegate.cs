/// <summary>
/// What UIInfo and UIYesOrNo call when one of their buttons is pressed.
/// </summary>
public delegate void InfoDelegate();
