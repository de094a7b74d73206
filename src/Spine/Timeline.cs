namespace Spine {
	public interface Timeline {
		/** Sets the value(s) for the specified time.
		* @param events May be null to not receive any events. */
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
