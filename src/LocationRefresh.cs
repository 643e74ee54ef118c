/*
 * Declares a MonoBehaviour with no members, so attaching it adds no behaviour.
 */
using Opencoding.Console;
using UnityEngine;

public class LocationRefresh : MonoBehaviour
{

}
