using System;

/// <summary>
/// Marks a SessionOwner method as a packet handler. The session controllers find handlers by name
/// (the packet id's name plus "Handler"); the mark only tells the reader.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class PacketHandlerAttribute : Attribute
{
}
