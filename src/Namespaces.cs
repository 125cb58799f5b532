// Namespaces that GameEngine.cs and GameEngine.Boosters.cs import and that hold none of the classes they
// use (every candidate class is also used by files without the import, so it stays global).
namespace AssemblyCSharp { }
namespace GameLogic.GameLogic.Game.Controller { }
namespace Fruit.LogisticsScripts.GameLogicScripts.Level { }
namespace Assets.Scripts.Match3.Game.GameLogic.Beat { }
