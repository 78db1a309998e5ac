/*
 * Holds one shared Cl_Common instance and builds the program-wide messages, log and parameters
 * objects on first read, each wired to that instance. The program name and version depend on
 * Cl_ProgramProperties.IsDesktopApplication: the desktop case uses the Subiekt description and
 * version supervisor, and the other case uses the Navireo ones. Reading Log first builds Messages
 * if needed, because the log takes both.
 */
using elmeTia.Utilities;
using elmeTia.Utilities.Log.ExceptionHandler;
using elmeTia.Utilities.MultiSystem.Exceptions;
using ProductionCommon.Version;
using System;

namespace ProductionCommon
{
    public class Cl_Common : Cl_CommonBase
    {
        /// <summary>
        /// The ProgramName property does not read this field; it returns the description classes'
        /// names instead.
        /// </summary>
        public String vrcProgramName = "inDodatki - Produkcja (start)";

        private static Cl_Common _common = null;
        private static Cl_ProgramMessages _messages = null;
        private static Cl_StandardLog _log = null;
        private static Cl_Parameters _parameters = null;

        /// <summary>
        /// Private, so the Common property is the only way to get an instance.
        /// </summary>
        private Cl_Common() { }


        public override string ProgramName
        {
            get
            {
                if (Cl_ProgramProperties.IsDesktopApplication)
                    return Cl_SubiektComponentDescription.ProgramName;

                return Cl_NavireoComponentDescription.ProgramName;
            }
        }

        public override string ProgramVersion
        {
            get
            {
                // A new supervisor is created on every read, so the version is not cached here.
                I_VersionController vrlVersionController;
                if (Cl_ProgramProperties.IsDesktopApplication)
                    vrlVersionController = new Cl_SubiektVersionSupervisor();
                else
                    vrlVersionController = new Cl_NavireoViersionSupervisor();

                return vrlVersionController.GetProgramVersion();
            }
        }

        public static Cl_CommonBase Common
        {
            get
            {
                if (_common == null)
                {
                    _common = new Cl_Common();
                }
                return _common;
            }
        }

        public static Cl_ProgramMessages Messages
        {
            get
            {
                if (_messages == null)
                {
                    _messages = new Cl_ProgramMessages(Common);
                }
                return _messages;
            }
        }

        public static Cl_StandardLog Log
        {
            get
            {
                if (_log == null)
                {
                    _log = new Cl_StandardLog(Common, Messages);
                }
                return _log;
            }
        }

        public static Cl_Parameters Parameters
        {
            get
            {
                // Stays null while no license is present, and creation is retried on each read.
                // Once built, it is kept even if CurrentLicense later changes.
                if (_parameters == null && Common.CurrentLicense != null)
                {
                    _parameters = new Cl_Parameters(Common.CurrentLicense);
                }
                return _parameters;
            }
        }

    }

}
