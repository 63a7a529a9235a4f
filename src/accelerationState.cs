// accel: tilt steering on; noAccel: off (pause, crash, button steering).
public enum accelerationState { accel, noAccel }
