/*
 * Fills Configuration members and several shared tables from two embedded XML resources and from a
 * fixed table of script commands. parseConfig reads the config resource one section at a time:
 * position coordinates, named zones, tactic-line limits, ball physics, stamina, speeds, skill and
 * speed penalties, goal protection and stadium geometry. It writes the results into Configuration
 * fields, static Ball members, SkillMods and the StadiumGeometry lists. The stadium helpers share
 * parseGeometry, which turns a node's children into 3D points that become collision objects or 2D
 * gate lines. parseTriggers reads the triggers resource into _triggers and then calls
 * setCommonTriggers.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Xml;
using Library11x11.Properties;

namespace Library11x11
{
	partial class Generator
	{
		partial class Configuration
		{
            /// <summary>
            /// Registers each Mult command under a string key that repeats the member's name
            /// exactly, including the spelling AddWaypontToRoute. A lookup in _multFunctions must
            /// therefore use that same spelling. To expose another Mult command, add one more line
            /// with its name and method.
            /// </summary>
            private void addMultFunctionsToDict()
            {
                _multFunctions.Add("UsesRoles", Mult.UsesRoles);
                _multFunctions.Add("ExcludeRoles", Mult.ExcludeRoles);
                _multFunctions.Add("ResetNextOther", Mult.ResetNextOther);
                _multFunctions.Add("CreateCircle", Mult.CreateCircle);
                _multFunctions.Add("CreateLine", Mult.CreateLine);
                _multFunctions.Add("CreateLine3d", Mult.CreateLine3d);
                _multFunctions.Add("CreateVerticalRectangle", Mult.CreateVerticalRectangle);
                _multFunctions.Add("CreateRectangle", Mult.CreateRectangle);
                _multFunctions.Add("CreateShotRect", Mult.CreateShotRect);
                _multFunctions.Add("BuildWall", Mult.BuildWall);
                _multFunctions.Add("GetRandomAttackPlayerIn", Mult.GetRandomAttackPlayerIn);
                _multFunctions.Add("GetRandomAttackPlayerWithoutBallIn", Mult.GetRandomAttackPlayerWithoutBallIn);
                _multFunctions.Add("GetRandomDefendPlayerIn", Mult.GetRandomDefendPlayerIn);
                _multFunctions.Add("GetRandomDefendCanSave", Mult.GetRandomDefendCanSave);
                _multFunctions.Add("GetNearestToUnit", Mult.GetNearestToUnit);
                _multFunctions.Add("PutUnitsTo", Mult.PutUnitsTo);
                _multFunctions.Add("InvolveUnitsTo", Mult.InvolveUnitsTo);
                _multFunctions.Add("InvolveUnitsToNearestPoint", Mult.InvolveUnitsToNearestPoint);
                _multFunctions.Add("InvolveUnitsToMeetingPoint", Mult.InvolveUnitsToMeetingPoint);
                _multFunctions.Add("InvolveUnitsToWall", Mult.InvolveUnitsToWall);
                _multFunctions.Add("PushOut", Mult.PushOut);
                _multFunctions.Add("PushOutAndInvolveTo", Mult.PushOutAndInvolveTo);
                _multFunctions.Add("UnitGoToBall", Mult.UnitGoToBall);
                _multFunctions.Add("GoToPositions", Mult.GoToPositions);
                _multFunctions.Add("Sleep", Mult.Sleep);
                _multFunctions.Add("SleepUntilAllStop", Mult.SleepUntilAllStop);
                _multFunctions.Add("SleepUntilBallStop", Mult.SleepUntilBallStop);
                _multFunctions.Add("SleepUntilBallTouch", Mult.SleepUntilBallTouch);
                _multFunctions.Add("SleepUntilBallScripted", Mult.SleepUntilBallScripted);
                _multFunctions.Add("SleepUntilUnitStop", Mult.SleepUntilUnitStop);                
                _multFunctions.Add("BallTo", Mult.BallTo);
                _multFunctions.Add("GiveBallTo", Mult.GiveBallTo);
                _multFunctions.Add("TouchBall", Mult.TouchBall);
                _multFunctions.Add("ReleaseBall", Mult.ReleaseBall);
                _multFunctions.Add("CreateEvent", Mult.CreateEvent);
                _multFunctions.Add("RemovePlayer", Mult.RemovePlayer);
                _multFunctions.Add("PassTo", Mult.PassTo);
                _multFunctions.Add("ThrowInTo", Mult.ThrowInTo);
                _multFunctions.Add("MakeReliablePass", Mult.MakeReliablePass);
                _multFunctions.Add("ShotTo", Mult.ShotTo);
                _multFunctions.Add("TerribleShotTo", Mult.TerribleShotTo);
                _multFunctions.Add("DirectCrossTo", Mult.DirectCrossTo);
                _multFunctions.Add("CrossTo", Mult.CrossTo);
                _multFunctions.Add("ChipShotTo", Mult.ChipShotTo);                
                _multFunctions.Add("ChangeBallDirection", Mult.ChangeBallDirection);
                _multFunctions.Add("ReflectBallTo", Mult.ReflectBallTo);
                _multFunctions.Add("SetRole", Mult.SetRole);
                _multFunctions.Add("SetCornerSide", Mult.SetCornerSide);                
                _multFunctions.Add("SetFootballerShock", Mult.SetFootballerShock);
                _multFunctions.Add("SetFootballerShockRatio", Mult.SetFootballerShockRatio);
                _multFunctions.Add("SetCoveredPlayer", Mult.SetCoveredPlayer);
                _multFunctions.Add("SetFollowingPlayer", Mult.SetFollowingPlayer);
                _multFunctions.Add("SetFootballerFidgety", Mult.SetFootballerFidgety);
                _multFunctions.Add("AddWaypontToRoute", Mult.AddWaypontToRoute);
                _multFunctions.Add("SetBallZ", Mult.SetBallZ);
                _multFunctions.Add("UnscriptAll", Mult.UnscriptAll);
                _multFunctions.Add("StoreBallCoords", Mult.StoreBallCoords);               
            }

            /// <summary>
            /// Returns the coordinates that parseConfig stored for this position. A position
            /// missing from _tacticPositions raises a plain Exception whose message includes the
            /// position and the current table size. This happens, for example, when parseConfig has
            /// not filled the table, and the message then ends with a count of 0.
            /// </summary>
            public PositionsCoords getPositionsCoordsByPosition(Positions position)
            {
                if (!_tacticPositions.ContainsKey(position))
                {
                    throw new Exception("Position " + position + " not found. Total positions in dictionary: " + _tacticPositions.Count);
                }

                return _tacticPositions[position];
            }

			/// <summary>
			/// Fields are set as each section is read, so an exception part way through leaves the
			/// earlier sections applied and the later ones unset.
			/// </summary>
			public void parseConfig()
			{
				XmlDocument doc = new XmlDocument();
				// Resources.config holds the XML text itself, so LoadXml parses it directly. A
				// malformed resource throws XmlException here, before any field is set.
				doc.LoadXml(Resources.config);
				// Every section below is looked up under this first node, so the resource's first
				// node must be the element that contains all of them.
				XmlNode root = doc.FirstChild;

                //Сначала нужно считать данные для создания фигур				
                XmlNodeList rootNodes = root.SelectNodes("PositionsCoords");
                // Several PositionsCoords sections are allowed, and every child node is read as
                // one position. Each child must therefore be an element that carries the
                // attributes read below.
                foreach (XmlNode position in rootNodes)
                {
                    foreach (XmlNode positionType in position.ChildNodes)
                    {
                        string positionName = positionType.Attributes.GetNamedItem("Name").Value.ToString();
                        // Enum.Parse ignores case here, so gk and GK give the same Positions
                        // value. A name that matches no member throws ArgumentException.
                        Positions typeEnum = (Positions)Enum.Parse(typeof(Positions), positionName, true);
                        PositionsCoords coords = new PositionsCoords();
                        coords.Defend.Y = float.Parse(positionType.Attributes.GetNamedItem("DefendY").Value, CultureInfo.InvariantCulture);
                        // This string comparison is case-sensitive, so only an entry whose Name is
                        // exactly GK reads DefendX and AttackX. Every other position keeps the X
                        // values PositionsCoords was created with. All positions read DefendY,
                        // AttackY, StartX and StartY.
                        if (positionName == "GK")
                        {
                            coords.Defend.X = float.Parse(positionType.Attributes.GetNamedItem("DefendX").Value, CultureInfo.InvariantCulture);
                            coords.Attack.X = float.Parse(positionType.Attributes.GetNamedItem("AttackX").Value, CultureInfo.InvariantCulture);
                        }
                        coords.Attack.Y = float.Parse(positionType.Attributes.GetNamedItem("AttackY").Value, CultureInfo.InvariantCulture);
                        coords.Start.X = float.Parse(positionType.Attributes.GetNamedItem("StartX").Value, CultureInfo.InvariantCulture);
                        coords.Start.Y = float.Parse(positionType.Attributes.GetNamedItem("StartY").Value, CultureInfo.InvariantCulture);
                        // The entry is keyed by the parsed enum value, which is what
                        // getPositionsCoordsByPosition looks up.
                        _tacticPositions.Add(typeEnum, coords);
                    }
                }

                rootNodes = root.SelectNodes("Zones");
                // Each child of a Zones section is one named zone, and its Type attribute decides
                // the figure that parseConfigZone builds.
                foreach (XmlNode zonesNode in rootNodes)
                {
                    foreach (XmlNode zoneNode in zonesNode.ChildNodes)
                    {
                        string zoneName = zoneNode.Attributes.GetNamedItem("Name").Value.ToString();
                        // Zone names not listed here are skipped without error. Each case casts
                        // the Figure to the field's shape, so a zone whose Type builds another
                        // shape throws InvalidCastException. An unknown Type returns null, and the
                        // cast then leaves the field null.
                        switch (zoneName)
                        {
                            case "PenaltyArea":
                                _penaltyArea = (Rectangle)parseConfigZone(zoneNode);
                                break;
                            case "EndField":
                                _endField = (Rectangle)parseConfigZone(zoneNode);
                                break;
                            case "FreekickWithWallArea":
                                _freekickWithWallArea = (Rectangle)parseConfigZone(zoneNode);
                                break;
                            case "FreekickShotArea":
                                _freekickShotArea = (Rectangle)parseConfigZone(zoneNode);
                                break;
                            case "TeleportCornerArea":
                                _teleportCornerArea = (Circle)parseConfigZone(zoneNode);
                                break;
                            case "TeleportGoalkickArea":
                                _teleportGoalkickArea = (Circle)parseConfigZone(zoneNode);
                                break;
                            case "UnderTribune":
                                _underTribune = (Circle)parseConfigZone(zoneNode);
                                break;
                            case "CrossZone":
                                _crossZone = (Rectangle)parseConfigZone(zoneNode);
                                break;
                        }
                    }
                }
				//В самом конфиге нам нужно просмотреть ряд деревьев и взять с них установки
				XmlNode tacticLines = root.SelectSingleNode("TacticLines");
				// Every value is parsed with the invariant culture, so the config must write
				// decimals with a point, as in 0.5, whatever the machine's locale. A missing
				// section makes SelectSingleNode return null, and a missing attribute makes
				// GetNamedItem return null. Either way, the next member access throws
				// NullReferenceException.
				MaxDefensive_defend = float.Parse(tacticLines.Attributes.GetNamedItem("MaxDefensive_DefendX").Value, CultureInfo.InvariantCulture);
				MaxDefensive_attack = float.Parse(tacticLines.Attributes.GetNamedItem("MaxDefensive_AttackX").Value, CultureInfo.InvariantCulture);
				MaxAttacking_defend = float.Parse(tacticLines.Attributes.GetNamedItem("MaxAttacking_DefendX").Value, CultureInfo.InvariantCulture);
				MaxAttacking_attack = float.Parse(tacticLines.Attributes.GetNamedItem("MaxAttacking_AttackX").Value, CultureInfo.InvariantCulture);
				// The attribute is named DistanceBetweenLinesInDefend, but its value is stored in
				// DistanceBetweenLines.
				DistanceBetweenLines = float.Parse(tacticLines.Attributes.GetNamedItem("DistanceBetweenLinesInDefend").Value, CultureInfo.InvariantCulture);
				AttackingLineRatio = float.Parse(tacticLines.Attributes.GetNamedItem("AttackingLineRatio").Value, CultureInfo.InvariantCulture);

                XmlNode ballPhysics = root.SelectSingleNode("BallPhysics");
                // The ball physics values go into Ball members, not into Configuration fields.
                Ball.gravity = float.Parse(ballPhysics.Attributes.GetNamedItem("Gravity").Value, CultureInfo.InvariantCulture);
                Ball.elasticity = float.Parse(ballPhysics.Attributes.GetNamedItem("Elasticity").Value, CultureInfo.InvariantCulture);
                // This value is derived, not read, so it must come after the Elasticity parse: it
                // divides that value by 3, so an Elasticity of 0.9 gives 0.3.
                Ball.meshElasticity = Ball.elasticity / 3;
                Ball.windage = float.Parse(ballPhysics.Attributes.GetNamedItem("Windage").Value, CultureInfo.InvariantCulture);
                Ball.friction = float.Parse(ballPhysics.Attributes.GetNamedItem("Friction").Value, CultureInfo.InvariantCulture);

				XmlNode staminaLoss = root.SelectSingleNode("StaminaLoss");
				StaminaLoseRatio = float.Parse(staminaLoss.Attributes.GetNamedItem("Value").Value, CultureInfo.InvariantCulture);

				XmlNode differenceInFirstTime = root.SelectSingleNode("MaxDifferenceInFirstTime");
				// Parsed as Int32, so Value must be a whole number; a value such as 1.5 throws
				// FormatException.
				MaxDifferenceInFirstTime = Int32.Parse(differenceInFirstTime.Attributes.GetNamedItem("Value").Value, CultureInfo.InvariantCulture);

				XmlNode minorInjuryFallStatsRatio = root.SelectSingleNode("MinorInjuryFallStatsRatio");
				MinorInjuryFallStatsRatio = float.Parse(minorInjuryFallStatsRatio.Attributes.GetNamedItem("Value").Value, CultureInfo.InvariantCulture);

				XmlNode runningSpeed = root.SelectSingleNode("RunningSpeed");
				// All six speeds are parsed before any is added, so a bad or missing attribute
				// throws before _runningTypeSpeeds receives a partial set. Each speed is then
				// stored under its own RunningType key.
				float onFoot = float.Parse(runningSpeed.Attributes.GetNamedItem("OnFoot").Value, CultureInfo.InvariantCulture);
				float jogging = float.Parse(runningSpeed.Attributes.GetNamedItem("Jogging").Value, CultureInfo.InvariantCulture);
				float withBall = float.Parse(runningSpeed.Attributes.GetNamedItem("WithBall").Value, CultureInfo.InvariantCulture);
				float average = float.Parse(runningSpeed.Attributes.GetNamedItem("Average").Value, CultureInfo.InvariantCulture);
				float refereeSpeed = float.Parse(runningSpeed.Attributes.GetNamedItem("RefereeSpeed").Value, CultureInfo.InvariantCulture);
				float maxSpeed = float.Parse(runningSpeed.Attributes.GetNamedItem("MaxSpeed").Value, CultureInfo.InvariantCulture);
				_runningTypeSpeeds.Add(RunningType.ON_FOOT, onFoot);
				_runningTypeSpeeds.Add(RunningType.JOGGING, jogging);
				_runningTypeSpeeds.Add(RunningType.WITH_BALL, withBall);
				_runningTypeSpeeds.Add(RunningType.AVERAGE, average);
				_runningTypeSpeeds.Add(RunningType.REFEREE_SPEED, refereeSpeed);
				_runningTypeSpeeds.Add(RunningType.MAX_SPEED, maxSpeed);                            

                XmlNode skillPenalty = root.SelectSingleNode("SkillPenalty");
                // The three penalties are integers, so a value such as 5.0 throws FormatException.
                // They reach SkillMods.init before the zone borders go to setZoneBorders.
                int skillGreenPenalty = int.Parse(skillPenalty.Attributes.GetNamedItem("Green").Value, CultureInfo.InvariantCulture);
                int skillYellowPenalty = int.Parse(skillPenalty.Attributes.GetNamedItem("Yellow").Value, CultureInfo.InvariantCulture);
                int skillRedPenalty = int.Parse(skillPenalty.Attributes.GetNamedItem("Red").Value, CultureInfo.InvariantCulture);
                SkillMods.init(skillGreenPenalty, skillYellowPenalty, skillRedPenalty);

                // Unlike the penalties, the zone borders are floats, though they come from the
                // same SkillPenalty node.
                float greenZoneBorder = float.Parse(skillPenalty.Attributes.GetNamedItem("GreenZoneBorder").Value, CultureInfo.InvariantCulture);
                float redZoneBorder = float.Parse(skillPenalty.Attributes.GetNamedItem("RedZoneBorder").Value, CultureInfo.InvariantCulture);
                SkillMods.setZoneBorders(greenZoneBorder, redZoneBorder);                

                XmlNode speedPenalty = root.SelectSingleNode("SpeedPenalty");
                float speedPenaltyStamina = float.Parse(speedPenalty.Attributes.GetNamedItem("SpeedPenaltyStamina").Value, CultureInfo.InvariantCulture);
                // Only one stamina value is read from SpeedPenalty and passed on to SkillMods.
                SkillMods.setSpeedPenalty(speedPenaltyStamina);

                XmlNode goalProtection = root.SelectSingleNode("GoalProtection");
                // The three radii and the three cross rates are stored as read; only the two shot
                // angles below are converted.
                GoalkeeperInnerProtectionRadius = float.Parse(goalProtection.Attributes.GetNamedItem("GoalkeeperInnerProtectionRadius").Value, CultureInfo.InvariantCulture);
                GoalkeeperProtectionRadius = float.Parse(goalProtection.Attributes.GetNamedItem("GoalkeeperProtectionRadius").Value, CultureInfo.InvariantCulture);
                FootballerProtectionRadius = float.Parse(goalProtection.Attributes.GetNamedItem("FootballerProtectionRadius").Value, CultureInfo.InvariantCulture);
                GoalkeeperInnerCrossRate = float.Parse(goalProtection.Attributes.GetNamedItem("GoalkeeperInnerCrossRate").Value, CultureInfo.InvariantCulture);
                GoalkeeperCrossRate = float.Parse(goalProtection.Attributes.GetNamedItem("GoalkeeperCrossRate").Value, CultureInfo.InvariantCulture);
                FootballerCrossRate = float.Parse(goalProtection.Attributes.GetNamedItem("FootballerCrossRate").Value, CultureInfo.InvariantCulture);
                ShotAngle = float.Parse(goalProtection.Attributes.GetNamedItem("ShotAngle").Value, CultureInfo.InvariantCulture);
                // The config gives the angle in degrees, and the stored value is in radians, so 30
                // becomes 30 × π / 180 ≈ 0.5236. The factor is computed in double and cast to
                // float before the multiply.
                ShotAngle = ShotAngle * (float)(Math.PI / 180);
                TerribleShotAngle = float.Parse(goalProtection.Attributes.GetNamedItem("TerribleShotAngle").Value, CultureInfo.InvariantCulture);
                // Converted the same way as ShotAngle, so 45 degrees becomes about 0.7854.
                TerribleShotAngle = TerribleShotAngle * (float)(Math.PI / 180);

                XmlNode stadiumGeometry = root.SelectSingleNode("StadiumGeometry");
                // Stadium geometry is parsed last, and its helpers append to the StadiumGeometry
                // lists.
                parseStadiumGeometry(stadiumGeometry);
			}

            /// <summary>
            /// Builds a figure from the zone's Type attribute. Rectangle reads the corners X1, Y1,
            /// X2 and Y2, and Circle reads a centre X, Y and a Radius. DinamicRectangle reads X, Y,
            /// ShiftX and ShiftY, and DinamicCircle reads only Radius, ShiftX and ShiftY. Type
            /// strings are matched exactly, including the spelling Dinamic, and any other Type
            /// returns null.
            /// </summary>
            private Figure parseConfigZone(XmlNode zoneNode)
            {
                //Разберём настройки зон
                switch (zoneNode.Attributes.GetNamedItem("Type").Value.ToString())
                {
                    case "Rectangle":
                        float x1 = float.Parse(zoneNode.Attributes.GetNamedItem("X1").Value.ToString(), CultureInfo.InvariantCulture);
                        float y1 = float.Parse(zoneNode.Attributes.GetNamedItem("Y1").Value.ToString(), CultureInfo.InvariantCulture);
                        float x2 = float.Parse(zoneNode.Attributes.GetNamedItem("X2").Value.ToString(), CultureInfo.InvariantCulture);
                        float y2 = float.Parse(zoneNode.Attributes.GetNamedItem("Y2").Value.ToString(), CultureInfo.InvariantCulture);
                        return new Rectangle(x1, y1, x2, y2);                        
                    case "Circle":
                        float x = float.Parse(zoneNode.Attributes.GetNamedItem("X").Value.ToString(), CultureInfo.InvariantCulture);
                        float y = float.Parse(zoneNode.Attributes.GetNamedItem("Y").Value.ToString(), CultureInfo.InvariantCulture);
                        float radius = float.Parse(zoneNode.Attributes.GetNamedItem("Radius").Value.ToString(), CultureInfo.InvariantCulture);
                        return new Circle(x, y, radius);
                        
                    // Reuses the x and y declared in the Circle case: C# switch sections share one
                    // scope, so they are only reassigned here.
                    case "DinamicRectangle":
                        x = float.Parse(zoneNode.Attributes.GetNamedItem("X").Value.ToString(), CultureInfo.InvariantCulture);
                        y = float.Parse(zoneNode.Attributes.GetNamedItem("Y").Value.ToString(), CultureInfo.InvariantCulture);
                        float shiftX = float.Parse(zoneNode.Attributes.GetNamedItem("ShiftX").Value.ToString(), CultureInfo.InvariantCulture);
                        float shiftY = float.Parse(zoneNode.Attributes.GetNamedItem("ShiftY").Value.ToString(), CultureInfo.InvariantCulture);
                        return new DynamicRectangle(x, y, shiftX, shiftY);
                        
                    case "DinamicCircle":
                        // Reassigns radius and shiftX, which were declared in earlier cases, and
                        // assigns shiftY the same way.
                        radius = float.Parse(zoneNode.Attributes.GetNamedItem("Radius").Value.ToString(), CultureInfo.InvariantCulture);
                        shiftX = float.Parse(zoneNode.Attributes.GetNamedItem("ShiftX").Value.ToString(), CultureInfo.InvariantCulture);
                        shiftY = float.Parse(zoneNode.Attributes.GetNamedItem("ShiftY").Value.ToString(), CultureInfo.InvariantCulture);
                        return new DynamicCircle(radius, shiftX, shiftY);                        
                }
                return null;
            }

            /// <summary>
            /// Reads the three geometry groups in a fixed order: gate meshes, then billboards, then
            /// tribunes. This one-argument overload only dispatches, and the four-argument overload
            /// below builds each Object3d.
            /// </summary>
            private void parseStadiumGeometry(XmlNode stadiumGeometryNode)
            {
                XmlNode meshes = stadiumGeometryNode.SelectSingleNode("MeshGate");
                parseMeshes(meshes);
                XmlNode billboards = stadiumGeometryNode.SelectSingleNode("Billboards");
                parseBillboards(billboards);
                XmlNode tribunes = stadiumGeometryNode.SelectSingleNode("Tribunes");
                parseTribunes(tribunes);

            }

            /// <summary>
            /// Each gate node yields four meshes. The two sides share GATES_MESH_SIDE, while the
            /// back and top meshes get their own collision types. Right gate meshes are appended to
            /// StadiumGeometry.rightPart and left ones to leftPart.
            /// </summary>
            private void parseMeshes(XmlNode meshesNode)
            {
                XmlNode rightGatesNode = meshesNode.SelectSingleNode("RightGates");
                parseStadiumGeometry(rightGatesNode, "RightMesh", CollisionType.GATES_MESH_SIDE, StadiumGeometry.rightPart);
                parseStadiumGeometry(rightGatesNode, "LeftMesh", CollisionType.GATES_MESH_SIDE, StadiumGeometry.rightPart);
                parseStadiumGeometry(rightGatesNode, "BackMesh", CollisionType.GATES_MESH_BACK, StadiumGeometry.rightPart);
                parseStadiumGeometry(rightGatesNode, "TopMesh", CollisionType.GATES_MESH_TOP, StadiumGeometry.rightPart);

                XmlNode leftGatesNode = meshesNode.SelectSingleNode("LeftGates");
                parseStadiumGeometry(leftGatesNode, "RightMesh", CollisionType.GATES_MESH_SIDE, StadiumGeometry.leftPart);
                parseStadiumGeometry(leftGatesNode, "LeftMesh", CollisionType.GATES_MESH_SIDE, StadiumGeometry.leftPart);
                parseStadiumGeometry(leftGatesNode, "BackMesh", CollisionType.GATES_MESH_BACK, StadiumGeometry.leftPart);
                parseStadiumGeometry(leftGatesNode, "TopMesh", CollisionType.GATES_MESH_TOP, StadiumGeometry.leftPart);

                XmlNode rightGatesSegmentsNode = meshesNode.SelectSingleNode("RightGateSegments");
                // Each of the three segment nodes adds two lines, so every gate gets six Line
                // objects, in left, right, back order.
                parseGateSegments(rightGatesSegmentsNode, "LeftSegments", StadiumGeometry.rightGateSegments);
                parseGateSegments(rightGatesSegmentsNode, "RightSegments", StadiumGeometry.rightGateSegments);
                parseGateSegments(rightGatesSegmentsNode, "BackSegments", StadiumGeometry.rightGateSegments);   

                XmlNode leftGatesSegmentsNode = meshesNode.SelectSingleNode("LeftGateSegments");
                parseGateSegments(leftGatesSegmentsNode, "LeftSegments", StadiumGeometry.leftGateSegments);
                parseGateSegments(leftGatesSegmentsNode, "RightSegments", StadiumGeometry.leftGateSegments);
                parseGateSegments(leftGatesSegmentsNode, "BackSegments", StadiumGeometry.leftGateSegments);           
            }

            private void parseTribunes(XmlNode tribunes)
            {
                // All tribunes share CollisionType.TRIBUNE and differ only by the list they join:
                // leftPart, rightPart or upperPart.
                parseStadiumGeometry(tribunes, "LeftTribune", CollisionType.TRIBUNE, StadiumGeometry.leftPart);
                parseStadiumGeometry(tribunes, "RightTribune", CollisionType.TRIBUNE, StadiumGeometry.rightPart);
                parseStadiumGeometry(tribunes, "UpperTribune", CollisionType.TRIBUNE, StadiumGeometry.upperPart);                          
            }

            private void parseBillboards(XmlNode billboards)
            {
                // Unlike tribunes, billboards get a separate collision type for each side. They
                // join the same side lists as the meshes and tribunes.
                parseStadiumGeometry(billboards, "LeftBillboard", CollisionType.BILLBOARD_LEFT, StadiumGeometry.leftPart);
                parseStadiumGeometry(billboards, "RightBillboard", CollisionType.BILLBOARD_RIGHT, StadiumGeometry.rightPart);
                parseStadiumGeometry(billboards, "UpperBillboard", CollisionType.BILLBOARD_UPPER, StadiumGeometry.upperPart);
            }
            /// <summary>
            /// Finds the named child, turns its points into one Object3d tagged with collisionType,
            /// and appends it to part. The caller passes a StadiumGeometry list, so this Add fills
            /// that shared list. A missing child gives a null node, and parseGeometry then throws
            /// NullReferenceException.
            /// </summary>
            private void parseStadiumGeometry(XmlNode xmlNode, string nodeName, CollisionType collisionType, List<Object3d> part)
            {
                XmlNode object3dNode = xmlNode.SelectSingleNode(nodeName);
                List<Coords3d> coords = parseGeometry(object3dNode);                
                Object3d object3d = new Object3d(collisionType, coords);
                part.Add(object3d);
            }

            /// <summary>
            /// Turns four points into two floor lines by pairing the first point with the third and
            /// the second with the fourth, dropping Z. For points (0,0,z), (0,1,z), (5,0,z) and
            /// (5,1,z), it adds lines from (0,0) to (5,0) and from (0,1) to (5,1). Fewer than four
            /// points make the list index throw ArgumentOutOfRangeException, and points after the
            /// fourth are ignored.
            /// </summary>
            private void parseGateSegments(XmlNode xmlNode, string nodeName, List<Line> part)
            {
                XmlNode object3dNode = xmlNode.SelectSingleNode(nodeName);
                List<Coords3d> coords = parseGeometry(object3dNode);
                Line line = new Line(coords[0].X, coords[0].Y, coords[2].X, coords[2].Y);
                part.Add(line);
                line = new Line(coords[1].X, coords[1].Y, coords[3].X, coords[3].Y);
                part.Add(line);     
            }
            
            /// <summary>
            /// Reads every child node, in document order, as one point with X, Y and Z, so the
            /// points keep the order the config lists them in. Children that are not elements, such
            /// as XML comments, have no attributes and make the read fail, so the node must hold
            /// only point elements. An empty node gives an empty list.
            /// </summary>
            private List<Coords3d> parseGeometry(XmlNode node)
            {
                List<Coords3d> list = new List<Coords3d>();
                foreach (XmlNode coordNode in node.ChildNodes)
                {
                    float x3d = float.Parse(coordNode.Attributes.GetNamedItem("X").Value, CultureInfo.InvariantCulture);
                    float y3d = float.Parse(coordNode.Attributes.GetNamedItem("Y").Value, CultureInfo.InvariantCulture);
                    float z3d = float.Parse(coordNode.Attributes.GetNamedItem("Z").Value, CultureInfo.InvariantCulture);
                    list.Add(new Coords3d(x3d, y3d, z3d));
                }
                return list;                
            }

            
            /// <summary>
            /// Loads the triggers resource, whose document element must be named Triggers;
            /// otherwise root is null and the loop throws. Each trigger is stored in _triggers
            /// under its Name. setCommonTriggers runs only after every trigger from the resource
            /// has been added.
            /// </summary>
            private void parseTriggers()
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Resources.triggers);
                XmlNode root = doc.SelectSingleNode("Triggers");
                // Iterating an XmlNode enumerates its child nodes, so every child, comment nodes
                // included, is handed to parseTrigger.
                foreach(XmlNode node in root)
                {
                    Trigger trigger = parseTrigger(node);
                    _triggers.Add(trigger.Name, trigger);
                }
                setCommonTriggers();
               
            }
		}        
	}
}
