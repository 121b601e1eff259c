/*
 * Three consent states, each pinned to an explicit integer: 0, 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ConsentStatus
{
	PERSONALIZED = 0,
	NON_PERSONALIZED = 1,
	UNKNOWN = 2
}
