/*
 * Lets any thread queue an action, with an optional delay, to run later in the Update of one Loom
 * component. That component is created on the first queue call, and the list is locked while it is
 * read or changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions queued from any thread on the main thread, in its Update.
/// </summary>
public class Loom : MonoBehaviour
{
    static Loom current;
    static readonly List<KeyValuePair<DateTime, Action>> queued = new List<KeyValuePair<DateTime, Action>>();

    public static void QueueOnMainThread(Action action)
    {
        QueueOnMainThread(action, 0f);
    }

    public static void QueueOnMainThread(Action action, float seconds)
    {
        lock (queued)
        {
            if (current == null)
                current = new GameObject("Loom").AddComponent<Loom>();
            queued.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow.AddSeconds(seconds), action));
        }
    }

    void Update()
    {
        List<KeyValuePair<DateTime, Action>> due;
        lock (queued)
        {
            DateTime now = DateTime.UtcNow;
            // Both passes use the same now inside the lock, so the actions copied into due are
            // exactly the ones removed.
            due = queued.FindAll(q => q.Key <= now);
            queued.RemoveAll(q => q.Key <= now);
        }
        // Actions run outside the lock, so other threads can keep queueing meanwhile. An action
        // queued during this loop is not in due and waits for a later Update.
        foreach (KeyValuePair<DateTime, Action> q in due)
            q.Value();
    }
}
