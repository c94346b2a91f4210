/*
 * Describes one command: its localized name, its access area and method, and two flags that the
 * constructor derives from the area's TzAccessAreaAttribute.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace IxtaVik
{
    public class TzCommandInfo
    {
        public readonly TzCommand Cmd;
        public readonly string Name;

        public readonly TzAccessArea AccessArea;
        public readonly TzAccessMethod AccessMethod;

        public readonly bool IsModify = false;
        public readonly TzSarInfo SarInfo;
        public readonly bool IsCheckLastTimeStamp;

        public TzCommandInfo(TzCommand cmd, TzAccessArea accessArea, TzAccessMethod accessMethod, bool isCheckLastTimeStamp)
        {
            this.Cmd = cmd;
            this.Name = TzLocalization.GetEnumText(cmd);

            this.AccessArea = accessArea;
            this.AccessMethod = accessMethod;

            IsModify = false;
            IsCheckLastTimeStamp = false;
            // With an area, the time-stamp flag is honoured only for ClientRights areas; with NONE
            // it is taken straight from the argument, and SarInfo stays at its default.
            if (AccessArea != TzAccessArea.NONE)
            {
                TzAccessAreaAttribute accessAreaAttribute = TzAttributProvider.GetAccessAreaAttribute(AccessArea);
                this.SarInfo = accessAreaAttribute.sarInfo;
                if (SarInfo.kind == TzSarKind.ClientRights)
                {
                    IsCheckLastTimeStamp = isCheckLastTimeStamp;
                }

                TzFilter filter = TzFilter.EmptyFilter | TzAccessMethod.INSERT | TzAccessMethod.UPDATE | TzAccessMethod.DELETE;
                // IsModify becomes true as soon as any of INSERT, UPDATE or DELETE shares a bit
                // with AccessMethod, compared as bytes; for example, an UPDATE-only method sets
                // it.
                foreach (TzAccessMethod enm in filter)
                {
                    if (Convert.ToBoolean((TzAccessMethod)((byte)enm & (byte)AccessMethod)))
                    {
                        IsModify = true;
                        break;
                    }
                }
            }
            else
            {
                IsCheckLastTimeStamp = isCheckLastTimeStamp;
            }
            // A method with no bits set counts as modifying only if the command checks the last
            // time stamp.
            if ((byte)AccessMethod == (byte)0)
            {
                IsModify = IsCheckLastTimeStamp;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
