/// <summary>
/// Handler of EventsController.StopParallaxEvent.
/// </summary>
public delegate void StopParallaxDelegate();
