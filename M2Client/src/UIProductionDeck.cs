/*
 * Empty MonoBehaviour component with no fields or behaviour of its own.
 */
using SytaVia;
using M2Client;
using UnityEngine;

public class UIProductionDeck : MonoBehaviour
{
    
}
