using UnityEngine;

public class CanvasFrontlineUtil 
{
	static int lastSortingOrder = 0;
	static GameObject lastInstanceInFront = null;
	static Canvas lastCanvas = null;
	
	public static void ReturnFrontInstance()
	{
		if(lastCanvas!=null)
		{
			// Restores the order saved when this canvas was sent forward; with no canvas in front
			// this does nothing.
			lastCanvas.sortingOrder = lastSortingOrder;
			lastCanvas = null; 
			lastInstanceInFront = null;
		}
	}

	/// <summary>
	/// Keeps only one saved canvas; with returnLastInstance false the previous one stays at 1000
	/// and its saved order is lost.
	/// </summary>
	public static void SendUIInstanceToFront(GameObject instance, bool returnLastInstance = true)
	{
		if (lastInstanceInFront != null) 
		{
			// Se ja tem alguem na frente da pra retornar ele
			if(returnLastInstance)
			{
				ReturnFrontInstance();
			}
		}

		// Armazena valores da instancia nova
		lastCanvas = instance.GetComponent<Canvas>();	
		// Saved before overwriting so ReturnFrontInstance can put it back.
		lastSortingOrder = lastCanvas.sortingOrder;

		// Coloca na frente
		lastCanvas.sortingOrder = 1000;
		lastInstanceInFront = instance;
	}
}
