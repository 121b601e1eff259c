/*
 * Checks StationSignal and StationTypedSignal callbacks that run on every dispatch, a set number
 * of times, or once, and how they are removed. It also checks StationInjector, which hands out
 * objects by type or by key, either at once or through a delegate run when the object is set
 * later, and drops them on RemoveObject.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SignalsAndInjectorTests : SceneTest
{
    [Fact]
    public void SignalsScene_DropsTheSingleThenTheCountedCallbackAndNothingIsLeftAfterRemoval()
    {
        Program.Signals();

        Assert.Equal(new[]
        {
            "-- Starting Test --", "-- Dispatch --",
            "This event is called every time the signal is dispatched", "This event is called twice and then removed", "This event is called only once and then remove on a signal dispatch",
            "-- Dispatch --", "This event is called every time the signal is dispatched", "This event is called twice and then removed",
            "-- Dispatch --", "This event is called every time the signal is dispatched",
            "-- Removing infinite callback --", "-- Dispatch --", "-- Test end --"
        }, Log);
    }

    [Fact]
    public void InjectorScene_InjectsByTypeAndKeyAndRunsTheTimedDelegatesOnceSet()
    {
        Program.Injector();

        string[] log = Log;
        Assert.Equal(new[] { "-- frame at 0.25 s --", "3.14159", "red", "Injected by its type", "Injected by the key TestScriptableObject", "3.14159", "red", "System.Int32[]", "42" }, log[0..9]);
        Assert.Contains("7", log);
        Assert.DoesNotContain("Injection error", log);
        // The timed message is expected to follow the 1.25 s frame marker three lines up and to be
        // logged twice in a row.
        int timed = System.Array.IndexOf(log, "I should be added 1 second after RunTests Start function runs.");
        Assert.Equal("-- frame at 1.25 s --", log[timed - 3]);
        Assert.Equal(log[timed], log[timed + 1]);
    }

    [Fact]
    public void Signal_CountedAndSingleHandlesRunTheirCountThenGo()
    {
        List<string> calls = new List<string>();
        StationSignal signal = new StationSignal();
        // A count of 0 is expected never to run. The count of 2 runs on the first two dispatches
        // and the single callback on the first only, giving the order twice, once, twice.
        signal.AddCountedCallback(() => calls.Add("never"), 0);
        signal.AddCountedCallback(() => calls.Add("twice"), 2);
        signal.AddSingleCallback(() => calls.Add("once"));

        signal.Dispatch();
        signal.Dispatch();
        signal.Dispatch();

        Assert.Equal(new[] { "twice", "once", "twice" }, calls);
        // After three dispatches every handle has used up its count, so nothing is left in the
        // list.
        Assert.Empty(signal.callbackList);
    }

    [Fact]
    public void Signal_RemoveTakesTheFirstMatchOrAll()
    {
        int calls = 0;
        StationSignal.SignalCallback callback = () => calls++;
        StationSignal signal = new StationSignal();
        signal.AddCallback(callback);
        signal.AddCallback(callback);
        signal.AddCallback(callback);

        // Without the flag only the first of the three equal delegates is removed, so the dispatch
        // makes 2 calls; with true all three go.
        signal.RemoveCallback(callback);
        signal.Dispatch();
        Assert.Equal(2, calls);

        signal.RemoveCallback(callback, true);
        signal.Dispatch();
        Assert.Equal(2, calls);
        Assert.False(signal.HasCallback(callback));
    }

    [Fact]
    public void TypedSignal_HandsItsValueToEachCallback()
    {
        List<int> values = new List<int>();
        StationTypedSignal<int> signal = new StationTypedSignal<int>();
        // The single callback takes only the first value, 3; the plain one gets 3 and 4 and
        // records them times ten.
        signal.AddSingleCallback(value => values.Add(value));
        signal.AddCallback(value => values.Add(value * 10));

        signal.Dispatch(3);
        signal.Dispatch(4);

        Assert.Equal(new[] { 3, 30, 40 }, values);
    }

    [Fact]
    public void Injector_DelegatesWaitForTheObjectByTypeAndByKeyAndRunOnce()
    {
        List<object> injected = new List<object>();
        // Neither object is set yet, so both delegates wait.
        StationInjector.the.TryOrDelegateInjection<FloatHolder>(injected.Add);
        StationInjector.the.TryOrDelegateInjectionByKey("answer", injected.Add);
        Assert.Empty(injected);

        FloatHolder holder = new FloatHolder(1);
        StationInjector.the.SetObject<FloatHolder>(holder);
        StationInjector.the.SetObjectByKey("answer", 42);
        // The delegate has already run with the first holder, so setting a second one does not run
        // it again.
        StationInjector.the.SetObject<FloatHolder>(new FloatHolder(2));

        Assert.Equal(new object[] { holder, 42 }, injected);
        // Once the key is set, a new request is answered at once rather than delegated.
        StationInjector.the.TryOrDelegateInjectionByKey("answer", injected.Add);
        Assert.Equal(42, injected[2]);
    }

    [Fact]
    public void Injector_RemoveObjectForgetsTheInstanceAndDestroysItOnlyWhenAsked()
    {
        InjectorDependency1 dependency = new GameObject("Dependency").AddComponent<InjectorDependency1>();
        // The component is found by type with no SetObject call.
        Assert.Same(dependency, StationInjector.the.InjectInstance<InjectorDependency1>());

        StationInjector.the.RemoveObject<InjectorDependency1>();
        Assert.False(StationInjector.the.HasInstance<InjectorDependency1>());
        Assert.Null(StationInjector.the.InjectInstance<InjectorDependency1>());
        // The engine's Object equality treats a destroyed object as null, so != null shows that
        // removing the object without the flag leaves it alive.
        Assert.True(dependency != null);

        StationInjector.the.SetObject<InjectorDependency1>(dependency);
        StationInjector.the.RemoveObject<InjectorDependency1>(true);
        Assert.True(dependency == null);
    }
}
