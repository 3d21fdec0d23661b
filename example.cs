#:project src/src.csproj
// Does the loader's and the game's part.
using MissionTimer;

var mod = new MissionTimerMod();
mod.OnInitializeMelon();
Run.Start();
Run.MissionTime = float.Parse(args[0]);
mod.OnUpdate();
Console.WriteLine(MissionTimerMod.LiveLabel()?.GetComponent<TMPro.TMP_Text>()?.text);
