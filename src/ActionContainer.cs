/*
 * Holds four static mission events. Each gets a do-nothing subscriber while an ActionContainer is
 * enabled, so invoking one meanwhile never meets a null delegate. OnDisable takes the subscriber
 * back out again.
 */
using UnityEngine;
using System;

/// <summary>
/// Static mission events; mission listeners subscribe and senders invoke them.
/// </summary>
public class ActionContainer : MonoBehaviour
{
    internal static Action mobjMissionStart;
    internal static Action mobjMissionDone;
    internal static Action mobjMissionRestart;
    internal static Action mobjActionObstacleHit;

	void OnEnable () {
        mobjMissionStart += DummyMethod;
        mobjMissionDone += DummyMethod;
        mobjMissionRestart += DummyMethod;
        mobjActionObstacleHit += DummyMethod;
    }

	void OnDisable () {
        mobjMissionStart -= DummyMethod;
        mobjMissionDone -= DummyMethod;
        mobjMissionRestart -= DummyMethod;
        mobjActionObstacleHit -= DummyMethod;
    }

	void DummyMethod(){}
}
