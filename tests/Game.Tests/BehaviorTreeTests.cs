/*
 * Builds small behaviour trees from Leaf nodes with scripted answers and checks, through each
 * leaf's call log, which children a composite initialises, updates and ends during a Tick and what
 * status it returns. Selector, Sequence, Filter, Repeat and Monitor are each ticked once or twice,
 * so the tests also show which children keep their running state from one tick to the next.
 */
using System.Collections.Generic;
using BehaviorTree;
using Xunit;

/// <summary>
/// The behaviour-tree nodes as the game's monster and drone trees put them together.
/// </summary>
public class BehaviorTreeTests
{
    /// <summary>
    /// A leaf that answers the given statuses in turn and records its calls.
    /// </summary>
    private class Leaf
    {
        /// <summary>
        /// The node under test; its three callbacks only log, so Calls records every init, update
        /// and end (with the status) that the parent caused, in order.
        /// </summary>
        public readonly Behavior Node = new Behavior();
        public readonly List<string> Calls = new List<string>();

        public Leaf(params Status[] answers)
        {
            // Captured by the update lambda, so the position survives between ticks and is not
            // reset when the node is initialised again.
            int next = 0;
            Node.AddEvent(() => Calls.Add("init"), () =>
            {
                Calls.Add("update");
                // Answers are used in turn and the last one repeats: Leaf(RUNNING, SUCCESS)
                // answers RUNNING, then SUCCESS, then SUCCESS again, and a single-answer leaf
                // always gives that answer.
                return answers[System.Math.Min(next++, answers.Length - 1)];
            }, status => Calls.Add("end " + status));
        }
    }

    [Fact]
    public void SelectorStopsAtTheFirstChildThatDoesNotFail()
    {
        var failing = new Leaf(Status.BH_FAILURE);
        var running = new Leaf(Status.BH_RUNNING);
        var unreached = new Leaf(Status.BH_SUCCESS);
        var selector = new Selector();
        selector.AddChilds(failing.Node, running.Node, unreached.Node);

        Assert.Equal(Status.BH_RUNNING, selector.Tick());
        // The failed child was ended with its status, while the running one was left open with no
        // end call; a child after the first non-failing one is never touched.
        Assert.Equal(new[] { "init", "update", "end BH_FAILURE" }, failing.Calls);
        Assert.Equal(new[] { "init", "update" }, running.Calls);
        Assert.Empty(unreached.Calls);
    }

    [Fact]
    public void SequenceResumesItsRunningChildWithoutInitialisingItAgain()
    {
        var first = new Leaf(Status.BH_SUCCESS);
        var second = new Leaf(Status.BH_RUNNING, Status.BH_SUCCESS);
        var sequence = new Sequence();
        sequence.AddChilds(first.Node, second.Node);

        Assert.Equal(Status.BH_RUNNING, sequence.Tick());
        Assert.Equal(Status.BH_SUCCESS, sequence.Tick());
        // The first child is not run again on the second tick: its log still holds a single init,
        // update and end.
        Assert.Equal(new[] { "init", "update", "end BH_SUCCESS" }, first.Calls);
        // The second child gets one init and then two updates, so the sequence carries on with the
        // running child instead of restarting it.
        Assert.Equal(new[] { "init", "update", "update", "end BH_SUCCESS" }, second.Calls);
        Assert.Equal(Status.BH_SUCCESS, sequence.GetStatus());
    }

    [Fact]
    public void FilterRunsItsActionOnlyPastItsConditions()
    {
        var action = new Leaf(Status.BH_SUCCESS);
        var closed = new Filter();
        closed.AddAction(action.Node);
        closed.AddCondition(new Leaf(Status.BH_SUCCESS).Node);
        closed.AddCondition(new Leaf(Status.BH_FAILURE).Node);

        // The second condition fails, so the filter fails and never reaches its action.
        Assert.Equal(Status.BH_FAILURE, closed.Tick());
        Assert.Empty(action.Calls);

        var open = new Filter();
        open.AddAction(action.Node);
        open.AddCondition(new Leaf(Status.BH_SUCCESS).Node);
        Assert.Equal(Status.BH_SUCCESS, open.Tick());
        // The same action node passes an open filter and is updated exactly once in that tick.
        Assert.Single(action.Calls, "update");
    }

    [Fact]
    public void RepeatSucceedsAfterItsLimitAndFailsWithItsChild()
    {
        var child = new Leaf(Status.BH_SUCCESS);
        // All three repeats happen inside one Tick, because the child succeeds straight away each
        // time.
        Assert.Equal(Status.BH_SUCCESS, new Repeat(child.Node, 3).Tick());
        Assert.Equal(3, child.Calls.FindAll(call => call == "update").Count);

        var failing = new Leaf(Status.BH_SUCCESS, Status.BH_FAILURE);
        // The child succeeds once and then fails, and that failure ends the repeat before its
        // limit of 3.
        Assert.Equal(Status.BH_FAILURE, new Repeat(failing.Node, 3).Tick());
    }

    [Fact]
    public void MonitorTicksEveryChildUntilAPolicyCountIsReached()
    {
        var monitor = new Monitor(2, 1);
        var action = new Leaf(Status.BH_RUNNING, Status.BH_SUCCESS);
        monitor.AddAction(action.Node);
        monitor.AddCondition(new Leaf(Status.BH_SUCCESS).Node);

        // The condition succeeds and the action is still running, so the monitor reports RUNNING;
        // the next tick finishes the action.
        Assert.Equal(Status.BH_RUNNING, monitor.Tick());
        Assert.Equal(Status.BH_SUCCESS, monitor.Tick());

        var failing = new Monitor(2, 1);
        var unfinished = new Leaf(Status.BH_RUNNING);
        failing.AddAction(unfinished.Node);
        failing.AddCondition(new Leaf(Status.BH_FAILURE).Node);
        Assert.Equal(Status.BH_FAILURE, failing.Tick());
        // The failing condition stops the tick before the action is ever initialised, so the
        // action log stays empty.
        Assert.Empty(unfinished.Calls);
    }
}
