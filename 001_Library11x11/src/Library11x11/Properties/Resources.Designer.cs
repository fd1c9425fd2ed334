namespace Library11x11.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Library11x11.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string celebrationGoal_calm {
            get {
                return ResourceManager.GetString("celebrationGoal_calm", resourceCulture);
            }
        }
        
        internal static string celebrationGoal_fastStart {
            get {
                return ResourceManager.GetString("celebrationGoal_fastStart", resourceCulture);
            }
        }
        
        internal static string celebrationGoal_ordinary_angle {
            get {
                return ResourceManager.GetString("celebrationGoal_ordinary_angle", resourceCulture);
            }
        }
        
        internal static string celebrationGoal_ordinary_center {
            get {
                return ResourceManager.GetString("celebrationGoal_ordinary_center", resourceCulture);
            }
        }
        
        internal static string celebrationGoal_special {
            get {
                return ResourceManager.GetString("celebrationGoal_special", resourceCulture);
            }
        }
        
        internal static string celebrationOwnGoal {
            get {
                return ResourceManager.GetString("celebrationOwnGoal", resourceCulture);
            }
        }
        
        internal static string config {
            get {
                return ResourceManager.GetString("config", resourceCulture);
            }
        }
        
        internal static string corner {
            get {
                return ResourceManager.GetString("corner", resourceCulture);
            }
        }
        
        internal static string corner_cross_AttackingShot {
            get {
                return ResourceManager.GetString("corner_cross_AttackingShot", resourceCulture);
            }
        }
        
        internal static string corner_cross_AttackingShot_DefenderSave {
            get {
                return ResourceManager.GetString("corner_cross_AttackingShot_DefenderSave", resourceCulture);
            }
        }
        
        internal static string corner_cross_DefenderSave {
            get {
                return ResourceManager.GetString("corner_cross_DefenderSave", resourceCulture);
            }
        }
        
        internal static string corner_cross_GoalkeeperCaught {
            get {
                return ResourceManager.GetString("corner_cross_GoalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string corner_cross_Random {
            get {
                return ResourceManager.GetString("corner_cross_Random", resourceCulture);
            }
        }
        
        internal static string corner_SetPlay {
            get {
                return ResourceManager.GetString("corner_SetPlay", resourceCulture);
            }
        }
        
        internal static string cornerAllIn {
            get {
                return ResourceManager.GetString("cornerAllIn", resourceCulture);
            }
        }

        internal static string cornerAllIn_cross_AttackingShot {
            get {
                return ResourceManager.GetString("cornerAllIn_cross_AttackingShot", resourceCulture);
            }
        }

        internal static string cornerAllIn_cross_AttackingShot_DefenderSave {
            get {
                return ResourceManager.GetString("cornerAllIn_cross_AttackingShot_DefenderSave", resourceCulture);
            }
        }

        internal static string cornerAllIn_cross_DefenderSave {
            get {
                return ResourceManager.GetString("cornerAllIn_cross_DefenderSave", resourceCulture);
            }
        }

        internal static string cornerAllIn_cross_DefenderSave_Counterattack {
            get {
                return ResourceManager.GetString("cornerAllIn_cross_DefenderSave_Counterattack", resourceCulture);
            }
        }

        internal static string cornerAllIn_cross_GoalkeeperCaught {
            get {
                return ResourceManager.GetString("cornerAllIn_cross_GoalkeeperCaught", resourceCulture);
            }
        }

        internal static string cornerAllIn_cross_GoalkeeperCaught_Counterattack {
            get {
                return ResourceManager.GetString("cornerAllIn_cross_GoalkeeperCaught_Counterattack", resourceCulture);
            }
        }
        
        internal static string crossBad {
            get {
                return ResourceManager.GetString("crossBad", resourceCulture);
            }
        }
        
        internal static string crossDefenderKnockBallAway {
            get {
                return ResourceManager.GetString("crossDefenderKnockBallAway", resourceCulture);
            }
        }
        
        internal static string crossDefenderTakesBall {
            get {
                return ResourceManager.GetString("crossDefenderTakesBall", resourceCulture);
            }
        }
        
        internal static string crossGood {
            get {
                return ResourceManager.GetString("crossGood", resourceCulture);
            }
        }
        
        internal static string endTime {
            get {
                return ResourceManager.GetString("endTime", resourceCulture);
            }
        }
        
        internal static string feint_Bale {
            get {
                return ResourceManager.GetString("feint_Bale", resourceCulture);
            }
        }
        
        internal static string feint_Elastico {
            get {
                return ResourceManager.GetString("feint_Elastico", resourceCulture);
            }
        }
        
        internal static string foul_long_whistle {
            get {
                return ResourceManager.GetString("foul_long_whistle", resourceCulture);
            }
        }
        
        internal static string foul_short_whistle {
            get {
                return ResourceManager.GetString("foul_short_whistle", resourceCulture);
            }
        }
        
        internal static string freekick_pass {
            get {
                return ResourceManager.GetString("freekick_pass", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_cross_AttackingShot {
            get {
                return ResourceManager.GetString("freekickWithWall_cross_AttackingShot", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_cross_DefenderSave {
            get {
                return ResourceManager.GetString("freekickWithWall_cross_DefenderSave", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_cross_GoalkeeperCaught {
            get {
                return ResourceManager.GetString("freekickWithWall_cross_GoalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_crossAssistant_AttackingShot {
            get {
                return ResourceManager.GetString("freekickWithWall_crossAssistant_AttackingShot", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_crossAssistant_DefenderSave {
            get {
                return ResourceManager.GetString("freekickWithWall_crossAssistant_DefenderSave", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_crossAssistant_GoalkeeperCaught {
            get {
                return ResourceManager.GetString("freekickWithWall_crossAssistant_GoalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_shot {
            get {
                return ResourceManager.GetString("freekickWithWall_shot", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_shot_HitsWall {
            get {
                return ResourceManager.GetString("freekickWithWall_shot_HitsWall", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_shotAssistant {
            get {
                return ResourceManager.GetString("freekickWithWall_shotAssistant", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_shotAssistant_HitsWall {
            get {
                return ResourceManager.GetString("freekickWithWall_shotAssistant_HitsWall", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_shotCross {
            get {
                return ResourceManager.GetString("freekickWithWall_shotCross", resourceCulture);
            }
        }
        
        internal static string freekickWithWall_shotHoax {
            get {
                return ResourceManager.GetString("freekickWithWall_shotHoax", resourceCulture);
            }
        }
        
        internal static string goalKick {
            get {
                return ResourceManager.GetString("goalKick", resourceCulture);
            }
        }

        internal static string goalKick_fromHand_pass {
            get {
                return ResourceManager.GetString("goalKick_fromHand_pass", resourceCulture);
            }
        }
        
        internal static string goalKick_fromHand_shot {
            get {
                return ResourceManager.GetString("goalKick_fromHand_shot", resourceCulture);
            }
        }
        
        internal static string goalKick_longLoftedPass {
            get {
                return ResourceManager.GetString("goalKick_longLoftedPass", resourceCulture);
            }
        }
        
        internal static string goalKick_pass {
            get {
                return ResourceManager.GetString("goalKick_pass", resourceCulture);
            }
        }
        
        internal static string goalKick_quickPass {
            get {
                return ResourceManager.GetString("goalKick_quickPass", resourceCulture);
            }
        }
        
        internal static string goalKick_quickShot {
            get {
                return ResourceManager.GetString("goalKick_quickShot", resourceCulture);
            }
        }
        
        internal static string injuryMinor {
            get {
                return ResourceManager.GetString("injuryMinor", resourceCulture);
            }
        }
        
        internal static string injurySeriousAndRedCard {
            get {
                return ResourceManager.GetString("injurySeriousAndRedCard", resourceCulture);
            }
        }
        
        internal static string oneOnOne_GoalkeeperToBall {
            get {
                return ResourceManager.GetString("oneOnOne_GoalkeeperToBall", resourceCulture);
            }
        }

        internal static string oneOnOne_GoalkeeperToBall_foot {
            get {
                return ResourceManager.GetString("oneOnOne_GoalkeeperToBall_foot", resourceCulture);
            }
        }

        internal static string oneOnOne_GoalkeeperToBall_hand {
            get {
                return ResourceManager.GetString("oneOnOne_GoalkeeperToBall_hand", resourceCulture);
            }
        }

        internal static string oneOnOne_pass {
            get {
                return ResourceManager.GetString("oneOnOne_pass", resourceCulture);
            }
        }
        
        internal static string oneOnOne_SuccessTrick_1 {
            get {
                return ResourceManager.GetString("oneOnOne_SuccessTrick_1", resourceCulture);
            }
        }
        
        internal static string oneOnOne_SuccessTrick_2 {
            get {
                return ResourceManager.GetString("oneOnOne_SuccessTrick_2", resourceCulture);
            }
        }
        
        internal static string outThrowIn {
            get {
                return ResourceManager.GetString("outThrowIn", resourceCulture);
            }
        }
        
        internal static string penalty {
            get {
                return ResourceManager.GetString("penalty", resourceCulture);
            }
        }
        
        internal static string penalty_shot_Goal {
            get {
                return ResourceManager.GetString("penalty_shot_Goal", resourceCulture);
            }
        }
        
        internal static string penalty_shot_Goal_Crossbar {
            get {
                return ResourceManager.GetString("penalty_shot_Goal_Crossbar", resourceCulture);
            }
        }
        
        internal static string penalty_shot_Goal_Post {
            get {
                return ResourceManager.GetString("penalty_shot_Goal_Post", resourceCulture);
            }
        }
        
        internal static string penalty_shot_Goal_Ricochet {
            get {
                return ResourceManager.GetString("penalty_shot_Goal_Ricochet", resourceCulture);
            }
        }
        
        internal static string penalty_shot_goalkeeper_Caught {
            get {
                return ResourceManager.GetString("penalty_shot_goalkeeper_Caught", resourceCulture);
            }
        }
        
        internal static string penalty_shot_goalkeeper_parried_Corner {
            get {
                return ResourceManager.GetString("penalty_shot_goalkeeper_parried_Corner", resourceCulture);
            }
        }
        
        internal static string penalty_shot_goalkeeper_parried_Random {
            get {
                return ResourceManager.GetString("penalty_shot_goalkeeper_parried_Random", resourceCulture);
            }
        }
        
        internal static string penalty_shot_miss_BlazeOver {
            get {
                return ResourceManager.GetString("penalty_shot_miss_BlazeOver", resourceCulture);
            }
        }
        
        internal static string penalty_shot_miss_Crossbar {
            get {
                return ResourceManager.GetString("penalty_shot_miss_Crossbar", resourceCulture);
            }
        }
        
        internal static string penalty_shot_miss_Post {
            get {
                return ResourceManager.GetString("penalty_shot_miss_Post", resourceCulture);
            }
        }
        
        internal static string penalty_shot_miss_Poster {
            get {
                return ResourceManager.GetString("penalty_shot_miss_Poster", resourceCulture);
            }
        }
        
        internal static string penaltyShootout {
            get {
                return ResourceManager.GetString("penaltyShootout", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_EndToFootballer {
            get {
                return ResourceManager.GetString("penaltyShootout_EndToFootballer", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_EndToGK {
            get {
                return ResourceManager.GetString("penaltyShootout_EndToGK", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_goal_celebrate {
            get {
                return ResourceManager.GetString("penaltyShootout_goal_celebrate", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_goal {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_goal", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_goal_crossbar {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_goal_crossbar", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_goal_post {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_goal_post", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_goal_ricochet {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_goal_ricochet", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_goalkeeperCaught {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_goalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_goalkeeperParried {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_goalkeeperParried", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_goalkeeperParriedToCorner {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_goalkeeperParriedToCorner", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_missAboveGate {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_missAboveGate", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_missCrossbar {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_missCrossbar", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_missGate {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_missGate", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_shot_missPost {
            get {
                return ResourceManager.GetString("penaltyShootout_shot_missPost", resourceCulture);
            }
        }
        
        internal static string penaltyShootout_Start {
            get {
                return ResourceManager.GetString("penaltyShootout_Start", resourceCulture);
            }
        }
        
        internal static string perk_cornerMaster {
            get {
                return ResourceManager.GetString("perk_cornerMaster", resourceCulture);
            }
        }
        
        internal static string perk_dribbleMaster {
            get {
                return ResourceManager.GetString("perk_dribbleMaster", resourceCulture);
            }
        }
        
        internal static string perk_freekickMaster {
            get {
                return ResourceManager.GetString("perk_freekickMaster", resourceCulture);
            }
        }
        
        internal static string perk_GK_cornerMaster {
            get {
                return ResourceManager.GetString("perk_GK_cornerMaster", resourceCulture);
            }
        }
        
        internal static string perk_GK_freekickMaster {
            get {
                return ResourceManager.GetString("perk_GK_freekickMaster", resourceCulture);
            }
        }
        
        internal static string perk_GK_oneOnOneMaster {
            get {
                return ResourceManager.GetString("perk_GK_oneOnOneMaster", resourceCulture);
            }
        }
        
        internal static string perk_GK_penalyMaster {
            get {
                return ResourceManager.GetString("perk_GK_penalyMaster", resourceCulture);
            }
        }
        
        internal static string perk_header {
            get {
                return ResourceManager.GetString("perk_header", resourceCulture);
            }
        }
        
        internal static string perk_penaltist {
            get {
                return ResourceManager.GetString("perk_penaltist", resourceCulture);
            }
        }
        
        internal static string perk_tacklingMaster {
            get {
                return ResourceManager.GetString("perk_tacklingMaster", resourceCulture);
            }
        }
        
        internal static string perk_terribleShot {
            get {
                return ResourceManager.GetString("perk_terribleShot", resourceCulture);
            }
        }
        
        internal static string redCard {
            get {
                return ResourceManager.GetString("redCard", resourceCulture);
            }
        }
        
        internal static string shot_defenderParried {
            get {
                return ResourceManager.GetString("shot_defenderParried", resourceCulture);
            }
        }
        
        internal static string shot_goal {
            get {
                return ResourceManager.GetString("shot_goal", resourceCulture);
            }
        }
        
        internal static string shot_goal_crossbar {
            get {
                return ResourceManager.GetString("shot_goal_crossbar", resourceCulture);
            }
        }
        
        internal static string shot_goal_post {
            get {
                return ResourceManager.GetString("shot_goal_post", resourceCulture);
            }
        }
        
        internal static string shot_goal_ricochet {
            get {
                return ResourceManager.GetString("shot_goal_ricochet", resourceCulture);
            }
        }
        
        internal static string shot_goalkeeperCaught {
            get {
                return ResourceManager.GetString("shot_goalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string shot_goalkeeperParried {
            get {
                return ResourceManager.GetString("shot_goalkeeperParried", resourceCulture);
            }
        }
        
        internal static string shot_goalkeeperParriedToCorner {
            get {
                return ResourceManager.GetString("shot_goalkeeperParriedToCorner", resourceCulture);
            }
        }
        
        internal static string shot_missAboveGate {
            get {
                return ResourceManager.GetString("shot_missAboveGate", resourceCulture);
            }
        }
        
        internal static string shot_missCrossbar {
            get {
                return ResourceManager.GetString("shot_missCrossbar", resourceCulture);
            }
        }
        
        internal static string shot_missGate {
            get {
                return ResourceManager.GetString("shot_missGate", resourceCulture);
            }
        }
        
        internal static string shot_missPost {
            get {
                return ResourceManager.GetString("shot_missPost", resourceCulture);
            }
        }
        
        internal static string shotChip_goal {
            get {
                return ResourceManager.GetString("shotChip_goal", resourceCulture);
            }
        }
        
        internal static string shotChip_missAboveGate {
            get {
                return ResourceManager.GetString("shotChip_missAboveGate", resourceCulture);
            }
        }
        
        internal static string shotChip_missCrossbar {
            get {
                return ResourceManager.GetString("shotChip_missCrossbar", resourceCulture);
            }
        }
        
        internal static string shotChip_missGate {
            get {
                return ResourceManager.GetString("shotChip_missGate", resourceCulture);
            }
        }
        
        internal static string shotChip_missPost {
            get {
                return ResourceManager.GetString("shotChip_missPost", resourceCulture);
            }
        }
        
        internal static string shotChipBounce_goal {
            get {
                return ResourceManager.GetString("shotChipBounce_goal", resourceCulture);
            }
        }
        
        internal static string shotChipBounce_goalkeeperSave {
            get {
                return ResourceManager.GetString("shotChipBounce_goalkeeperSave", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_goal {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_goal", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_goal_crossbar {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_goal_crossbar", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_goal_post {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_goal_post", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_goalkeeperCaught {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_goalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_goalkeeperParried {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_goalkeeperParried", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_missAboveGate {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_missAboveGate", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_missCrossbar {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_missCrossbar", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_missGate {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_missGate", resourceCulture);
            }
        }
        
        internal static string shotCrossForFreekick_missPost {
            get {
                return ResourceManager.GetString("shotCrossForFreekick_missPost", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_goal {
            get {
                return ResourceManager.GetString("shotForFreekick_goal", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_goal_crossbar {
            get {
                return ResourceManager.GetString("shotForFreekick_goal_crossbar", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_goal_post {
            get {
                return ResourceManager.GetString("shotForFreekick_goal_post", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_goalkeeperCaught {
            get {
                return ResourceManager.GetString("shotForFreekick_goalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_goalkeeperParried {
            get {
                return ResourceManager.GetString("shotForFreekick_goalkeeperParried", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_goalkeeperParriedToCorner {
            get {
                return ResourceManager.GetString("shotForFreekick_goalkeeperParriedToCorner", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_missAboveGate {
            get {
                return ResourceManager.GetString("shotForFreekick_missAboveGate", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_missCrossbar {
            get {
                return ResourceManager.GetString("shotForFreekick_missCrossbar", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_missGate {
            get {
                return ResourceManager.GetString("shotForFreekick_missGate", resourceCulture);
            }
        }
        
        internal static string shotForFreekick_missPost {
            get {
                return ResourceManager.GetString("shotForFreekick_missPost", resourceCulture);
            }
        }
        
        internal static string shotTerrible_defenderParried {
            get {
                return ResourceManager.GetString("shotTerrible_defenderParried", resourceCulture);
            }
        }
        
        internal static string shotTerrible_goal {
            get {
                return ResourceManager.GetString("shotTerrible_goal", resourceCulture);
            }
        }
        
        internal static string shotTerrible_goal_crossbar {
            get {
                return ResourceManager.GetString("shotTerrible_goal_crossbar", resourceCulture);
            }
        }
        
        internal static string shotTerrible_goal_post {
            get {
                return ResourceManager.GetString("shotTerrible_goal_post", resourceCulture);
            }
        }
        
        internal static string shotTerrible_goal_ricochet {
            get {
                return ResourceManager.GetString("shotTerrible_goal_ricochet", resourceCulture);
            }
        }
        
        internal static string shotTerrible_goalkeeperCaught {
            get {
                return ResourceManager.GetString("shotTerrible_goalkeeperCaught", resourceCulture);
            }
        }
        
        internal static string shotTerrible_goalkeeperParried {
            get {
                return ResourceManager.GetString("shotTerrible_goalkeeperParried", resourceCulture);
            }
        }
        
        internal static string shotTerrible_goalkeeperParriedToCorner {
            get {
                return ResourceManager.GetString("shotTerrible_goalkeeperParriedToCorner", resourceCulture);
            }
        }
        
        internal static string shotTerrible_missCrossbar {
            get {
                return ResourceManager.GetString("shotTerrible_missCrossbar", resourceCulture);
            }
        }
        
        internal static string shotTerrible_missPost {
            get {
                return ResourceManager.GetString("shotTerrible_missPost", resourceCulture);
            }
        }
        
        internal static string startGame {
            get {
                return ResourceManager.GetString("startGame", resourceCulture);
            }
        }

        internal static string startSecondExtra {
            get {
                return ResourceManager.GetString("startSecondExtra", resourceCulture);
            }
        }

        internal static string startTime {
            get {
                return ResourceManager.GetString("startTime", resourceCulture);
            }
        }

        internal static string struggle_attackWin {
            get {
                return ResourceManager.GetString("struggle_attackWin", resourceCulture);
            }
        }

        internal static string struggle_defenderWin {
            get {
                return ResourceManager.GetString("struggle_defenderWin", resourceCulture);
            }
        }

        internal static string struggle_handling {
            get {
                return ResourceManager.GetString("struggle_handling", resourceCulture);
            }
        }

        internal static string struggle_pass {
            get {
                return ResourceManager.GetString("struggle_pass", resourceCulture);
            }
        }

        internal static string struggle_random_1 {
            get {
                return ResourceManager.GetString("struggle_random_1", resourceCulture);
            }
        }

        internal static string struggle_random_2 {
            get {
                return ResourceManager.GetString("struggle_random_2", resourceCulture);
            }
        }

        internal static string struggleGoalkeeper_success {
            get {
                return ResourceManager.GetString("struggleGoalkeeper_success", resourceCulture);
            }
        }

        internal static string tackling_fail {
            get {
                return ResourceManager.GetString("tackling_fail", resourceCulture);
            }
        }
        
        internal static string tackling_foul {
            get {
                return ResourceManager.GetString("tackling_foul", resourceCulture);
            }
        }
        
        internal static string tackling_goalkeeperTake {
            get {
                return ResourceManager.GetString("tackling_goalkeeperTake", resourceCulture);
            }
        }

        internal static string tackling_success {
            get {
                return ResourceManager.GetString("tackling_success", resourceCulture);
            }
        }

        internal static string triggers {
            get {
                return ResourceManager.GetString("triggers", resourceCulture);
            }
        }
        
        internal static string version {
            get {
                return ResourceManager.GetString("version", resourceCulture);
            }
        }
        
        internal static string yellowCard {
            get {
                return ResourceManager.GetString("yellowCard", resourceCulture);
            }
        }
        
        internal static string yellowRedCard {
            get {
                return ResourceManager.GetString("yellowRedCard", resourceCulture);
            }
        }
    }
}
