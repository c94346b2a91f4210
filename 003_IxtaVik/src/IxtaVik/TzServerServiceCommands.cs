/*
 * Service command codes, consecutive from 128; a new command would take 132.
 */
namespace IxtaVik
{
    public enum TzServerServiceCommands
    {
        Start = 128,
        Stop = 129,
        Restart = 130,
        Check = 131,
    };
}
