/*
 * Declares a MonoBehaviour with no fields or methods, so attaching it adds no behaviour.
 */
using UnityEngine;
using SLua;
using GameKit;



public class TestInputComponent : MonoBehaviour
{
	

}
