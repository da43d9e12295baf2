public enum ItemType {Airstrike, HealthKit};
