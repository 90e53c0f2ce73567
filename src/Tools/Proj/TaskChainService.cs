/*
 * A coroutine runs the actions in the dictionary's enumeration order. After each action it waits
 * for that action's value in seconds before running the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameKit
{
    // Runs queued actions one after another, each followed by its wait in seconds.
    public class TaskChainService : Service<TaskChainService>
    {
        public Dictionary<Action, float> TaskQueue()
        {
            return new Dictionary<Action, float>();
        }

        public void DoTaskChain(Dictionary<Action, float> tasks)
        {
            // The pairs are copied first, so later changes to the dictionary leave a chain that is
            // already running untouched.
            StartCoroutine(RunTasks(new List<KeyValuePair<Action, float>>(tasks)));
        }

        IEnumerator RunTasks(List<KeyValuePair<Action, float>> tasks)
        {
            foreach (KeyValuePair<Action, float> task in tasks)
            {
                task.Key();
                // A wait of zero or less runs the next action in the same frame.
                if (task.Value > 0f)
                {
                    yield return new WaitForSeconds(task.Value);
                }
            }
        }
    }
}
