using System;

namespace IxtaVik
{
    /// <summary>
    /// Item whose access is decided by the enums it belongs to (licence group, access area...).
    /// </summary>
    public interface ITzAccessItem
    {
        Enum[] ItemEnums { get; }
        bool Accessed { get; }
    }
}
