/*
 * Exercises StationSignal in Start. It registers three callbacks: one unlimited, one with a count
 * of 2 and one single. It dispatches three times, removes the unlimited callback, then dispatches
 * once more. Each step logs a marker line so the console output can be matched against the
 * messages each callback prints.
 */
using UnityEngine;

public class LiveReferenceTestValue
{
	public string stringValue = "This is a live reference test value, it should be called every time the value is setted";
}

public class SignalsTest : MonoBehaviour
{
    StationSignal testSignal1;

    // Start is called before the first frame update
    void Start()
    {
        testSignal1 = new StationSignal();
        testSignal1.AddCallback(testCallback);
		// The count of 2 matches this callback's message about running twice.
		testSignal1.AddCountedCallback(testTwiceCallback, 2);
		testSignal1.AddSingleCallback(testSingleCallback);

		Debug.Log("-- Starting Test --");

		Debug.Log("-- Dispatch --");
		testSignal1.Dispatch();

		Debug.Log("-- Dispatch --");
		testSignal1.Dispatch();

		Debug.Log("-- Dispatch --");
		testSignal1.Dispatch();

		Debug.Log("-- Removing infinite callback --");
		testSignal1.RemoveCallback(testCallback);

		Debug.Log("-- Dispatch --");
		testSignal1.Dispatch();

		Debug.Log("-- Test end --");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	void testCallback()
	{
		Debug.Log("This event is called every time the signal is dispatched");
	}

	void testTwiceCallback()
	{
		Debug.Log("This event is called twice and then removed");
	}

	void testSingleCallback()
	{
		Debug.Log("This event is called only once and then remove on a signal dispatch");
	}
}
