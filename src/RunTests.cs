/*
 * Exercises the injector. Start resolves instances by type and by key and registers callbacks.
 * Update resolves live values every frame and, once more than a second has passed, registers a
 * TimedTestValue by type and under the key "TimedTestValue", the same type and key Start handed to
 * Test1SecondAfter.
 */
using UnityEngine;

public class InjectedScriptableObject : ScriptableObject
{
	public string testString = string.Empty;
}

public class FloatHolder 
{
	public float value;

	public FloatHolder(float value)
	{
		this.value = value;
	}
}

public class TimedTestValue
{
	public string stringValue = "I should be added 1 second after RunTests Start function runs.";
}

public class RunTests : MonoBehaviour 
{
	void Start () 
	{
		// NORMAL INJECT TEST
		try
		{
			InjectorDependency1 test = StationInjector.the.InjectInstance<InjectorDependency1>();
			Debug.Log(test.piTest);
			Debug.Log(test.colorTest);
		}
		catch
		{
			// The bare catch turns any exception in the block, from injection or from logging,
			// into this one message.
			Debug.Log("Injection error");
		}

		// SCRIPTABLE OBJECT INJECT TEST
		InjectedScriptableObject testSO = StationInjector.the.InjectInstance<InjectedScriptableObject>();
		Debug.Log(testSO.testString);
		InjectedScriptableObject testSOKey = StationInjector.the.InjectInstanceByKey<InjectedScriptableObject>("TestScriptableObject");
		Debug.Log(testSOKey.testString);

		// DEPENDANCY INJECTION TEST
		StationInjector.the.TryOrDelegateInjection<InjectorDependency1>(TestDelegate);
		// BY KEY TEST
		StationInjector.the.TryOrDelegateInjectionByKey("ArrayTest", TestDelegetKey);
		// 1 second after SETTING INJECTION TEST
		// Normal
		StationInjector.the.TryOrDelegateInjection<TimedTestValue>(Test1SecondAfter);
		//By key
		StationInjector.the.TryOrDelegateInjectionByKey("TimedTestValue", Test1SecondAfter);
	}

	void Sarasa()
	{

	}

	public void TestDelegate(object instance)
	{
		InjectorDependency1 test = (InjectorDependency1)instance;
		Debug.Log(test.piTest);
		Debug.Log(test.colorTest);
	}

	public void TestDelegetKey(object instance)
	{
		// The value under "ArrayTest" must be an int array with at least one element; logging the
		// array itself prints its type name rather than its contents.
		int[] testArray = (int[])instance;
		Debug.Log(testArray);
		Debug.Log(testArray[0]);
	}

	public void Test1SecondAfter(object instance)
	{
		TimedTestValue timedValue = (TimedTestValue)instance;
		Debug.Log(timedValue.stringValue);
	}

	void Update()
	{
		// LIVE INJECT TEST
		try
		{
			Debug.Log(StationInjector.the.InjectInstance<FloatHolder>().value);
			Debug.Log(StationInjector.the.InjectInstanceByKey<float[]>("TestArrayLive"));
		}
		catch
		{
			Debug.Log("Injection error");
		}

		// 1 SECOND AFTER SETTING INJECTION TEST
		if(!StationInjector.the.HasInstance<TimedTestValue>() && Time.time > 1)
		{
			// Runs on any frame where the injector reports no TimedTestValue and Time.time exceeds
			// one second; the type and key registrations happen together.
			StationInjector.the.SetObject<TimedTestValue>(new TimedTestValue());
			StationInjector.the.SetObjectByKey("TimedTestValue", new TimedTestValue());
		}
	}
}
