public enum EnemyState {Idle, Firing, Dead};
