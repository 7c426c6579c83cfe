/*
 * Declares plain data types for log entries: an event-severity enum, a header holding a key with
 * an application name and version, and two message records that differ only in whether the event
 * type is the enum or an int.
 */
using System;

namespace WELMERIO.Core.RUtil
{
    public enum REventType
	{
		iTInfo,
		iTError,
		iTWarning,
		iTUnknown
	}

    public struct RLogHeader
    {
        public string   sKey;
        public string   sAppName;
        public string   sAppVer;
    }

    public struct RLogMsgSeq
	{
		public REventType	ErrType;
		public int			iErrNo;
		public string		sSourceModule;
		public string		sSourceProcedure;
		public string		sErrDescription;
		public DateTime		dDateTime;
	}

	public struct RLogMsgBin
	{
		public int		iErrType;
		public int		iErrNo;
		public string	sSourceModule;
		public string	sSourceProcedure;
		public string	sErrDescription;
		public DateTime	dDateTime;
	}

}
