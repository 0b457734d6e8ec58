/*
 * Holds the main window's position, size, state and UI scale as a protobuf-net contract. The
 * ProtoMember numbers are the field tags in saved files, so renumbering them breaks reading
 * existing files.
 */
using ProtoBuf;
using System.Windows;

namespace VelneDor.Models
{
    [ProtoContract]
    public class WindowSettings
    {
        [ProtoMember(1)]
        public double Left { get; set; }

        [ProtoMember(2)]
        public double Top { get; set; }

        [ProtoMember(3)]
        public double Height { get; set; }

        [ProtoMember(4)]
        public double Width { get; set; }

        [ProtoMember(5)]
        public WindowState WindowState { get; set; }

        [ProtoMember(6)]
        public double UIScaleValue { get; set; }

    }
}
