using System;
using System.Data;

///<Summary>
///ISession interface makes:
///- Bidirectional data of logging sessions information.
///- File independant shared pointer.
///</Summary>

namespace Tiger
{
	////<summary>
	////ISession is an interface for TigerInstrument adapter.
	////It shares meta data information about logged measurments.
	////<summary>
	public interface ISession
	{
		///<Summary>
		///Identifier for Tiger logging file converted to global.
		///</Summary>
		string sessionNo{get;set;}
		///<Summary>
		///Unique zoneName.
		///</Summary>
		string zoneName{get;set;}
		///<Summary>
		///Session start time.
		///</Summary>
		DateTime startTime{get;}
		///<Summary>
		///Last dateTime in session log.
		///</Summary>
		DateTime EndTime{get;}
		///<Summary>
		///Session logging file is existing if true.
		///</Summary>
		bool valid{get;set;}
		///<Summary>
		///Minimum value found in session, in GasUOM.
		///</Summary>
		double minReading{get;set;}
		///<Summary>
		///Maximum value found in session, in GasUOM.
		///</Summary>
		double maxReading{get;set;}
		///<Summary>
		///Measured value, e.g. ppm, partial per million.
		///</Summary>
		string GasUOM{get;set;}
		///<Summary>
		///Defines which and how gases were measured in this session.
		///</Summary>
		string gases{get;set;}
		///<Summary>
		///Logging interval in minutes.
		///</Summary>
		int interval{get;}
		///<Summary>
		///Data table as shared pointer as reference;
		///</Summary>
		DataTable Data {get; }
		///<Summary>
		///Gets datetime from data row.
		///</Summary>
		DateTime GetRowTime(int row);
		///<Summary>
		///Gets value from data row.
		///</Summary>
		float GetRowValue(int line, int row);
	}
}
