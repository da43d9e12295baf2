public enum LevelEnvironment {Environment1, Environment2, Environment3};
