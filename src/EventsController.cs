using UnityEngine;

/// <summary>
/// Holds the freeze and parallax events; the raise methods require at least one subscriber.
/// </summary>
public class EventsController 
{ 
	public EventsController()
	{
		FreezeEvent = null;
	}
	//Evento para provocar el congelado del juego
	public event FreezeDelegate FreezeEvent;
	//Evento para provocar el congelado del parallax
	public event StopParallaxDelegate StopParallaxEvent;
	
	public void FreezeActivate()
	{
		FreezeEvent();
	}

	public void StopParallax()
	{
		StopParallaxEvent();
	}
	
	public void Reset()
	{
		FreezeEvent = null;
	}

	public void OnExitLevel(int i)
	{
		// Clears FreezeEvent subscribers on level exit; StopParallaxEvent keeps its subscribers.
		Reset();
	}

	public void OnLevelWasLoaded(int i)
	{
		
	}
}
