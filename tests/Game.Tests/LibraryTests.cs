/*
 * Tests the state machine, Highscore dates and PlaytomicException on their own, without any scene.
 * Named makes a state's enter, exit and update delegates append to the static calls list, which
 * each test resets first, so the order of all callbacks can be compared as one list.
 */
using System;
using System.Collections.Generic;
using zendevex.Core;
using zendevex.Core.Services.score;
using Xunit;

// The library.
public class LibraryTests {
	class Idle : State {}
	class Driving : State {}

	static List<string> calls;

	static T Named<T> (T state, string name) where T : State {
		state.StateEnter = () => calls.Add("enter " + name);
		state.StateExit = () => calls.Add("exit " + name);
		state.StateUpdate = () => calls.Add("update " + name);
		return state;
	}

	[Fact]
	public void StateMachineEntersExitsUpdatesAndTellsTheChange () {
		calls = new List<string>();
		ClassFiniteStateMachine<State> machine = new ClassFiniteStateMachine<State>();
		Idle idle = Named(new Idle(), "idle");
		machine.AddState(idle);
		machine.AddState(Named(new Driving(), "driving"));
		machine.StateChanged += (from, to) => calls.Add(from.GetType().Name + ">" + to.GetType().Name);
		// The first SetState reports a change from Idle to Idle and then enters; since no state
		// was active, nothing is exited.
		Assert.Same(idle, machine.SetState<Idle>());
		machine.UpdateActiveState();
		machine.SetState<Driving>();
		Assert.Equal(typeof(Driving), machine.ActiveType);
		// The change event fires before the exit and the enter.
		Assert.Equal(new[] { "Idle>Idle", "enter idle", "update idle", "Idle>Driving", "exit idle", "enter driving" }, calls);
	}

	[Fact]
	public void StateMachineLockUnknownAndRepeatedStates () {
		calls = new List<string>();
		ClassFiniteStateMachine<State> machine = new ClassFiniteStateMachine<State>();
		// With no active state, ActiveType throws while UpdateActiveState does nothing.
		Assert.Throws<NullReferenceException>(() => machine.ActiveType);
		machine.UpdateActiveState();
		machine.AddState(new Idle());
		Assert.Throws<Exception>(() => machine.AddState(new Idle()));
		Assert.Throws<Exception>(() => machine.SetState<Driving>());
		// Once locked, SetState returns null and leaves no state active.
		machine.Locked = true;
		Assert.Null(machine.SetState<Idle>());
		Assert.Null(machine.ActiveState);
	}

	[Fact]
	public void HighscoreDatesFromUnixTime () {
		// 86400 seconds is one day after the Unix epoch, 2 January 1970 UTC.
		DateTime day = Highscore.UnixToDateTime(86400);
		Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), day.ToUniversalTime());
		Highscore score = new Highscore { UpdatedAtDt = day };
		Assert.Equal(day.ToShortDateString(), score.UpdatedAtReadable);
	}

	[Fact]
	public void PlaytomicExceptionIsAnApiException () {
		Exception inner = new Exception("timeout");
		ApiException e = Assert.Throws<PlaytomicException>((Action)(() => { throw new PlaytomicException("failed", inner); }));
		Assert.Equal("failed", e.Message);
		Assert.Same(inner, e.InnerException);
	}
}
