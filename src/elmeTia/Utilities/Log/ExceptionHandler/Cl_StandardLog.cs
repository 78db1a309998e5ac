/*
 * Keeps the shared program data and the message helper passed to its constructor in read-only
 * fields.
 */
using elmeTia.Utilities.MultiSystem.Exceptions;

namespace elmeTia.Utilities.Log.ExceptionHandler
{
    public class Cl_StandardLog
    {
        private readonly I_Common vrcCommon;
        private readonly Cl_ProgramMessages vrcMessages;

        public Cl_StandardLog(I_Common vrpCommon, Cl_ProgramMessages vrpMessages)
        {
            vrcCommon = vrpCommon;
            vrcMessages = vrpMessages;
        }
    }
}
