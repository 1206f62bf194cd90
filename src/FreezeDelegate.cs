/// <summary>
/// Handler of EventsController.FreezeEvent.
/// </summary>
public delegate void FreezeDelegate();
