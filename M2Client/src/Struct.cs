/*
 * Declares plain data shapes: an ID-name-text record that Unity can serialize, a generic getter
 * and setter delegate pair for one member of an object, and a server endpoint description.
 */
using UnityEngine;
using M2Client;
using SytaVia;
using System;

[System.Serializable]
public struct M2StringData
{
    public int ID;
    public string NAME;
    public string STRING;
}

public delegate MemberType MemberGetter<ObjectType, MemberType>(ObjectType obj);
public delegate void MemberSetter<ObjectType, MemberType>(ObjectType obj, MemberType val);

public struct ServerConnectionData
{
    public string NAME;
    public string TYPE;
    public string SERVERPATH;
    public int PORT;
    public bool DEFAULT;
    public PlatformType PLATFORMTYPE;
};
