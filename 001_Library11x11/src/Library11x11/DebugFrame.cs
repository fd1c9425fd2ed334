/*
 * A Frame extended with per-footballer and match-wide debug details: waypoints, states, the ball
 * owner, decision rates and shapes to draw. The constructor taking a plain Frame leaves every
 * debug field at its default. The constructor taking a DebugFrame copies the debug fields and
 * shares most lists with the source.
 */
using System.Collections.Generic;

namespace Library11x11
{
	/// <summary>
	/// Debug snapshot of one footballer; opponentNumber starts empty rather than null.
	/// </summary>
	public class FootballerDebugInfo
	{
		public Coords waypoint;
		public string state;
		public string runningType;
		public string opponentNumber = "";
		public int shockTime;
		public int slowpokeCount;
		public bool isScripted;
		public float stamina;
		public Pair<Coords, Coords> activeZone;
	}

	public class DebugFrame : Frame
	{
		/// <summary>
		/// Read-only through TeamsDebugInfo, so callers add entries to this list rather than
		/// replace it.
		/// </summary>
		private List<FootballerDebugInfo> _teamsDebugInfo = new List<FootballerDebugInfo>();
		public Coords refereeWaypoint = new Coords();
		public string refereeRunningType = "";
		public bool refereeIsScripted = false;
		public bool ballIsScripted = false;
		public bool matchIsRunning = false;
		public string currentTrigger = "";
		public string teamAttack = "";
		public string teamLastTouch = "";
		public string ballOwnerUnit = "";
		public string ballControlType = "";
		public string refereeState = "";
		public Coords3d ballSpeed = new Coords3d();
		public float shotRate = 0;
		public float passRate = 0;
		public float dribblingRate = 0;
		/// <summary>
		/// The numbers passed here and below are only starting capacities, not limits.
		/// </summary>
		public List<Coords> circles = new List<Coords>(4);
		public List<float> circlesRadiuses = new List<float>(4);
		public List<Coords> segments = new List<Coords>();
		public List<Pair<Coords, float>> openingPoints = new List<Pair<Coords, float>>(64);
		public List<Coords> debugLines = new List<Coords>();
		public List<string> triggersRun = new List<string>();

		public DebugFrame() : base()
		{

		}

		public DebugFrame(Frame source) : base(source)
		{

		}

		public DebugFrame(DebugFrame source) : base(source)
		{
			// A new list, so adding entries here leaves the source's list alone, though the
			// FootballerDebugInfo objects themselves are shared.
			this._teamsDebugInfo = new List<FootballerDebugInfo>(source._teamsDebugInfo);
			this.refereeCoords = source.refereeCoords;
			this.refereeRunningType = source.refereeRunningType;
			this.refereeWaypoint = source.refereeWaypoint;
			this.refereeIsScripted = source.refereeIsScripted;
			this.refereeState = source.refereeState;
			this.matchIsRunning = source.matchIsRunning;
			this.currentTrigger = source.currentTrigger;
			this.teamAttack = source.teamAttack;
			this.ballIsScripted = source.ballIsScripted;
			this.teamLastTouch = source.teamLastTouch;
			this.ballOwnerUnit = source.ballOwnerUnit;
			this.ballControlType = source.ballControlType;
			this.ballSpeed = source.ballSpeed;
			this.shotRate = source.shotRate;
			this.passRate = source.passRate;
			this.dribblingRate = source.dribblingRate;
			// From here on the lists are assigned by reference, so both frames see any later
			// change to circles, segments, openingPoints, debugLines or triggersRun.
			this.circles = source.circles;
			this.circlesRadiuses = source.circlesRadiuses;
			this.segments = source.segments;
			this.openingPoints = source.openingPoints;
			this.debugLines = source.debugLines;
			this.triggersRun = source.triggersRun;
		}
		
		public List<FootballerDebugInfo> TeamsDebugInfo
		{
			get { return this._teamsDebugInfo; }
		}
	}
}
