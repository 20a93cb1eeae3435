/*
 * Two equality comparers, for QuestSubType and ClientMarkState; each compares values with == and
 * uses the value cast to int as its hash, so equal values always hash alike.
 */
using SytaVia;
using M2Share;
using System.Collections.Generic;
using UnityEngine;

public struct QuestSubTypeComparer : IEqualityComparer<QuestSubType>
{
	public bool Equals(QuestSubType x, QuestSubType y)
	{
		return x == y;
	}

	public int GetHashCode(QuestSubType obj)
	{
		return (int)obj;
	}
}

public struct ClientMarkStateComparer : IEqualityComparer<ClientMarkState>
{
	public bool Equals(ClientMarkState x, ClientMarkState y)
	{
		return x == y;
	}

	public int GetHashCode(ClientMarkState obj)
	{
		return (int)obj;
	}
}
