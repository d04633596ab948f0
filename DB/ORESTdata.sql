-- RALVAVO database schema. The build makes DB/ORESTdata.mdb from this file with sqlite3; the
-- program reads it through the Jet stand-in in stubs/.
CREATE TABLE Components (
	ComponentName TEXT NOT NULL PRIMARY KEY,
	Description TEXT,
	AgeUnit TEXT,
	CostUnit TEXT,
	PrevReplCost DOUBLE,
	FailReplCost DOUBLE,
	PlanningHorizon DOUBLE,
	NumCompntService INTEGER,
	IsEventDataGrouped BOOLEAN NOT NULL DEFAULT 0,
	FailureTrendSignLevel TEXT,
	FailureTrend TEXT,
	WeibullShape DOUBLE,
	WeibullScale DOUBLE,
	WeibullLocation DOUBLE,
	OptimalAgeRepl DOUBLE,
	CostOptimalAgeRepl DOUBLE,
	PRCostOptimalAgeRepl DOUBLE
);

CREATE TABLE EventData (
	ComponentName TEXT NOT NULL,
	RecordNumber INTEGER NOT NULL,
	Age DOUBLE,
	Frequency INTEGER DEFAULT 1,
	EventType TEXT,
	PRIMARY KEY (ComponentName, RecordNumber)
);

CREATE TABLE OperatingCost (
	ComponentName TEXT NOT NULL,
	AgeIntervalNumber INTEGER NOT NULL,
	AgeInterval DOUBLE,
	OperatingCost DOUBLE,
	PRIMARY KEY (ComponentName, AgeIntervalNumber)
);
