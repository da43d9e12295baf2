public enum ZombieState {walk, attack, die};
