// The game's own callback types.

public delegate void EndCallback();

/// <summary>Spelling as the sliders use it.</summary>
public delegate void SlderCallBack(long value);

public delegate void QuickChat(string text);
