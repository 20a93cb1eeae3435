namespace UMP.Wrappers
{
    using System;
    using Object = UnityEngine.Object;

    /// <summary>
    /// Represents an vlc event.
    /// </summary>
    internal struct EventStruct
    {
        /// <summary>
        /// Type of the event.
        /// </summary>
        public EventTypes Type;

        /// <summary>
        /// Don't know what this is used for.
        /// Simply ignore this member.
        /// </summary>
        public IntPtr PObj;

        /// <summary>
        /// Union of media's properties, see <see cref="MediaDescriptorUnion"/> for union members.
        /// </summary>
        public MediaDescriptorUnion MediaDescriptor;
    }
}
