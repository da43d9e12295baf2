public enum LevelType {TimeBased};
