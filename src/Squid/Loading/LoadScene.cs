/*
 * Names the scene to load: FE is always FrontEnd, CurrentLevel builds its name from MetaGame
 * whenever Name is read, and NextLevel first advances the level.
 */
namespace Squid.Loading
{
	public abstract class LoadScene
	{
		public abstract string Name { get; }
		
		public class FE : LoadScene
		{
			// Kept for the front end.
			public bool flag;
			
			public FE(bool flag)
			{
				this.flag = flag;
			}
			
			public override string Name
			{
				get { return "FrontEnd"; }
			}
		}
		
		public class CurrentLevel : LoadScene
		{
			public override string Name
			{
				get { return "World" + MetaGame.currentWorld + "Level" + MetaGame.currentLevel; }
			}
		}
		
		public class NextLevel : CurrentLevel
		{
			public NextLevel()
			{
				// Each NextLevel constructed advances the level, even if it is never loaded: from
				// world 1, level 2, the name becomes World1Level3.
				MetaGame.currentLevel++;
			}
		}
	}
}
