/*
 * Shared static helpers for the game's scripts. Random picks come from integer Random.Range, and
 * the angle helpers wrap through Mathf.DeltaAngle so turns take the short way. The follow-step
 * helpers return a signed step, not a new value, so the caller adds it once per frame. The GUI
 * helpers draw outlined labels on a skin style, pick the pad texture by Config.PadMode and give
 * English ordinals.
 */
using UnityEngine;

// Utils : shared helpers (random, angles, follow steps, GUI)
public static class Utils {

	// random
	public static int nbRandom(int max) { // 0..max-1
		// Integer Random.Range leaves out its upper bound, so nbRandom(3) gives 0, 1 or 2.
		return Random.Range(0, max);
	}

	public static int nbRandomSens() { // -1 or 1
		// Range(0, 2) gives 0 or 1, and times 2 minus 1 turns that into -1 or 1.
		return Random.Range(0, 2) * 2 - 1;
	}

	public static bool nbRandomIf() {
		return Random.Range(0, 2) == 0;
	}

	// angles
	public static float Angle180(float angle) { // 0..360 -> -180..180
		// DeltaAngle from 0 wraps the angle, so 270 gives -90 and 190 gives -170.
		return Mathf.DeltaAngle(0, angle);
	}

	public static float AngleTarget01(float angle, float target, float range) { // 1 on target, 0 at range and beyond
		// Example: angle 350, target 10, range 40 gives a difference of 20 across 0, so 1 - 20/40
		// = 0.5.
		return Mathf.Clamp01(1 - Mathf.Abs(Mathf.DeltaAngle(angle, target)) / range);
	}

	public static float DividedFollowAngleStep(float current, float goal, float divider) { // step toward goal, the short way
		return Mathf.DeltaAngle(current, goal) / divider;
	}

	public static float LerpFollowStep(float current, float goal, float divider, float maxStep, float minStep) {
		float diff = goal - current;
		float step = Mathf.Clamp(Mathf.Abs(diff) / divider, minStep, maxStep);
		// The step is |diff|/divider held between minStep and maxStep, then capped at |diff| so it
		// never overshoots. Example: current 0, goal 10, divider 4, max 2, min 0.5 gives 2.5,
		// which is cut to 2. With a diff of 0.3, 0.075 rises to 0.5 and is then capped at 0.3.
		return Mathf.Min(step, Mathf.Abs(diff)) * Mathf.Sign(diff);
	}

	public static float LerpFollowStepChangeSign(float current, float goal, float divider, float maxStep, float maxStepChangeSign) {
		// faster when the command goes back through zero
		float max = (current * goal < 0 || goal == 0) ? maxStepChangeSign : maxStep;
		return LerpFollowStep(current, goal, divider, max, 0);
	}

	public static float SmoothFollow(float current, float target, float t) {
		return Mathf.Lerp(current, target, t);
	}

	public static Vector3 SmoothVector(Vector3 current, Vector3 target, float speed) {
		float t = Mathf.Clamp01(speed * Time.deltaTime);
		// Clamping t keeps a long frame from carrying the vector past the target.
		return current + (target - current) * t;
	}

	public static Vector3 normalizeAngle(Vector3 from, Vector3 to) {
		return normalizeAngle(from, to, true);
	}

	// angles of to, taken so that from -> to turns the short way (or the long way)
	public static Vector3 normalizeAngle(Vector3 from, Vector3 to, bool shortAngle) {
		return new Vector3(normalizeOne(from.x, to.x, shortAngle), normalizeOne(from.y, to.y, shortAngle), normalizeOne(from.z, to.z, shortAngle));
	}

	static float normalizeOne(float from, float to, bool shortAngle) {
		float delta = Mathf.DeltaAngle(from, to);
		// The long way swaps the sign of the turn, so from 0 to 90 gives -270.
		if (!shortAngle && delta != 0) delta -= 360 * Mathf.Sign(delta);
		return from + delta;
	}

	public static void Log(object msg) {
		Debug.Log(msg);
	}

	// GUI
	public static void drawOutline(string style, string text, Rect rect, Color textColor, Color outlineColor, int thickness) {
		drawOutline(style, text, rect, textColor, outlineColor, thickness, true);
	}

	public static void drawOutline(string style, string text, Rect rect, Color textColor, Color outlineColor, int thickness, bool diagonals) {
		GUIStyle st = GUI.skin.GetStyle(style);
		Color oldColor = st.normal.textColor;
		st.normal.textColor = outlineColor;
		// Copies are drawn offset by thickness in the outline colour, eight with diagonals or four
		// without, and the text is then drawn on top. The style's colour is put back afterwards
		// because the style belongs to the shared skin.
		for (int x = -1; x <= 1; x++)
			for (int y = -1; y <= 1; y++)
				if ((x != 0 || y != 0) && (diagonals || x == 0 || y == 0))
					GUI.Label(new Rect(rect.x + x * thickness, rect.y + y * thickness, rect.width, rect.height), text, st);
		st.normal.textColor = textColor;
		GUI.Label(rect, text, st);
		st.normal.textColor = oldColor;
	}

	public static Texture2D GetTexturePad() {
		// Any PadMode other than 1 or 2 falls back to pad 0.
		if (Config.PadMode == 1) return Config.TexturePad1;
		if (Config.PadMode == 2) return Config.TexturePad2;
		return Config.TexturePad0;
	}

	public static string NbToPos(int pos) { // 1 -> 1st
		// 11 to 13 in the last two digits take "th", so 112 gives 112th while 22 gives 22nd.
		if (pos % 100 >= 11 && pos % 100 <= 13) return pos + "th";
		if (pos % 10 == 1) return pos + "st";
		if (pos % 10 == 2) return pos + "nd";
		if (pos % 10 == 3) return pos + "rd";
		return pos + "th";
	}
}
