/*
 * Makes each block in a grid grow in when created, enlarge while under the pointer, and record
 * itself in a shared selection when the left button is held over it. Start saves the block's
 * placed scale and clears the shared counter and release flag. Update eases the scale up from zero
 * for a few seconds. OnMouseOver puts the block in the lowest free slot of thirty-six static
 * Transform slots, counts each slot filled, and sets matchesPass when the button is released over
 * a block. All blocks share the slots, the counter and the flag. destroyBlock removes a block and
 * resets the counter and the flag but leaves the slots as they are.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Attach to every block object. The object needs a collider, because Unity calls OnMouseOver and
/// OnMouseExit only for objects with one.
/// </summary>
public class BlockOld : MonoBehaviour  {

	/// <summary>
	/// Shared by every block: the number of slots filled since the last reset. OnMouseOver adds one
	/// for each slot it fills, and any block's Start or destroyBlock sets it back to 0.
	/// </summary>
	public static int counter;
	
	public int ID;
	public int x;
	public int y;
	
	/// <summary>
	/// myScale is the full size read in Start. It is the grow-in target, the base of the hover size
	/// and the base of the shrink in destroyBlock. newScale is the scale the grow-in produced on
	/// the previous frame, and it starts at zero.
	/// </summary>
	Vector3 myScale, newScale;
	/// <summary>
	/// Time.time at Start. The grow-in window and both interpolation factors are measured from it.
	/// </summary>
	float startTime;

	/// <summary>
	/// Thirty-six shared slots, select0 to select35, which OnMouseOver fills in index order. They
	/// are static, so all blocks write into one selection. A slot counts as empty when it was never
	/// set or when its block has been destroyed, because Unity's bool conversion and null
	/// comparison treat a destroyed object as null. Start does not clear them.
	/// </summary>
	public static Transform select0;
    public static Transform select1;
    public static Transform select2;
    public static Transform select3;
    public static Transform select4;
    public static Transform select5;
    public static Transform select6;
    public static Transform select7;
    public static Transform select8;
    public static Transform select9;
    public static Transform select10;
    public static Transform select11;
    public static Transform select12;
    public static Transform select13;
    public static Transform select14;
    public static Transform select15;
    public static Transform select16;
    public static Transform select17;
    public static Transform select18;
    /// <summary>
    /// Second-to-last slot. select35 below is the final one, so the selection holds at most 36
    /// blocks at a time.
    /// </summary>
    public static Transform select19;
    public static Transform select20;
    public static Transform select21;
    public static Transform select22;
    public static Transform select23;
    public static Transform select24;
    public static Transform select25;
    public static Transform select26;
    public static Transform select27;
    public static Transform select28;
    public static Transform select29;
    public static Transform select30;
    public static Transform select31;
    public static Transform select32;
    public static Transform select33;
    public static Transform select34;
    public static Transform select35;

	/// <summary>
	/// Shared flag. OnMouseOver sets it true when the left button is released over any block. Any
	/// block's Start and destroyBlock set it false.
	/// </summary>
	public static bool matchesPass;

	
	/// <summary>
	/// Picks the grow-in speed in Update: true for the fast one.
	/// </summary>
	public bool flipEffect;

	// Use this for initialization
	void Start () {

		// Read before this script changes the scale, so it holds the size the object was placed
		// with. Hover, grow-in and shrink sizes are all computed from it.
		myScale = transform.localScale;
		// A zero start point makes the grow-in begin from nothing rather than from the placed
		// size.
		newScale = Vector3.zero;
		// Each block keeps its own start time, so blocks created at different moments grow on
		// their own clocks.
		startTime = Time.time;

		// Both fields are static, so every block that starts clears the flag and the counter for
		// all blocks, not only for itself.
		matchesPass = false;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Runs for 3 seconds after Start, at the speed flipEffect picks.
		if (Time.time - startTime < 3) {

			// Slow path. t is elapsed/2, and Lerp clamps it at 1, so the block reaches full size
			// by 2 seconds. The start point is last frame's scale, so each frame closes a share of
			// the remaining gap. At elapsed 0.5, t is 0.25, and a scale of 0.1 with a target of 1
			// becomes 0.1 + 0.25 × 0.9 = 0.325.
			if (flipEffect == false)
				transform.localScale = Vector3.Lerp (newScale, myScale, (Time.time - startTime) / 2);
			
			// Fast path. t is elapsed × 5, which reaches 1 at 0.2 seconds. From then until the
			// 3-second window closes, each frame writes myScale exactly.
			if (flipEffect == true)
				transform.localScale = Vector3.Lerp (newScale, myScale, (Time.time - startTime) * 5);
			
			// Feeding the result back as the next start point is what makes the growth ease out
			// instead of moving at a constant rate. It stores the value just written, not whatever
			// scale OnMouseOver or OnMouseExit sets later, so while the window runs the next
			// Update overwrites those hover sizes.
			newScale = transform.localScale;
			
		} 

	}

	/// <summary>
	/// Unity calls this on every frame the pointer is over this block's collider. It handles the
	/// hover enlargement, the drag selection and the release flag.
	/// </summary>
	void OnMouseOver()
	{

		// The hover size adds 0.2 to each axis of the placed size. A block placed at (1,1,1) shows
		// at (1.2,1.2,1.2) until OnMouseExit puts it back. It is written every frame, so it stays
		// fixed while the pointer rests on the block.
		transform.localScale = new Vector3 (myScale.x + 0.2f, myScale.y + 0.2f, myScale.z + 0.2f);

		// GetMouseButton is true on every frame the button is down, so dragging across blocks
		// selects each one the pointer passes over.
		// A block held in any slot is not added again, even after a lower slot has emptied.
		bool held = select0 == this.transform || select1 == this.transform || select2 == this.transform || select3 == this.transform || select4 == this.transform || select5 == this.transform || select6 == this.transform || select7 == this.transform || select8 == this.transform || select9 == this.transform || select10 == this.transform || select11 == this.transform || select12 == this.transform || select13 == this.transform || select14 == this.transform || select15 == this.transform || select16 == this.transform || select17 == this.transform || select18 == this.transform || select19 == this.transform || select20 == this.transform || select21 == this.transform || select22 == this.transform || select23 == this.transform || select24 == this.transform || select25 == this.transform || select26 == this.transform || select27 == this.transform || select28 == this.transform || select29 == this.transform || select30 == this.transform || select31 == this.transform || select32 == this.transform || select33 == this.transform || select34 == this.transform || select35 == this.transform;

		// Only button 0 counts. Testing held first means a block that stays under the pointer for
		// many frames with the button down is recorded once, not once per frame.
		if (Input.GetMouseButton (0) && !held) {

            // Each branch takes the lowest empty slot, and only if none of the lower slots already
            // holds this block. The counter moves with each slot filled. To change the capacity,
            // you must add or remove a slot field, its branch and its test in held together.
            if (!select0){
                // held is false whenever this chain runs, so every inequality test in it passes
                // and only emptiness picks the slot. For example, from a cleared state, dragging
                // over blocks A, B and C puts A in select0 with counter 1, B in select1 with
                // counter 2, and C in select2 with counter 3.
                select0 = this.transform;
				// The counter rises in the same branch as the assignment, so a frame that fills no
				// slot leaves it unchanged.
				counter++;
			}

            else if (select0 != this.transform && !select1){
                // Reached only when select0 holds a live block. If that block is destroyed later,
                // select0 tests empty again, and the next new block is placed there before any
                // higher empty slot.
                select1 = this.transform;
                counter++;
			}

            else if (select0 != this.transform && select1 != this.transform && !select2){
                // For example, when select0 and select1 hold other live blocks and select2 is
                // empty, this block lands here and the counter goes up by one.
                select2 = this.transform;
                counter++;
			}

            else if (select0 != this.transform && select1 != this.transform && select2 != this.transform && !select3){
                select3 = this.transform;
                counter++;
			}

            else if (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && !select4){
                select4 = this.transform;
                counter++;
			}

            else if (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && !select5){
                select5 = this.transform;
                counter++;
			}

            else if (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && !select6){
                select6 = this.transform;
                counter++;
			}

            else if (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && !select7){
                select7 = this.transform;
                counter++;
			}

            else if (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && !select8){
                select8 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && !select9){
                select9 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && !select10){
                select10 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && !select11){
                select11 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && !select12){
                select12 = this.transform;
                counter++;
			}
			
            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && !select13){
                select13 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && !select14){
                select14 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && !select15){
                select15 = this.transform;
                counter++;
			}
			
            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && !select16){
                select16 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && !select17){
                select17 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && !select18){
                select18 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && !select19){
                select19 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && !select20){
                select20 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && !select21){
                select21 = this.transform;
                counter++;
			}
			
            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && !select22){
                select22 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && !select23){
                select23 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && !select24){
                select24 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && !select25){
                select25 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && !select26){
                select26 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && !select27){
                select27 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && !select28){
                select28 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && select28 != this.transform && !select29){
                select29 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && select28 != this.transform && select29 != this.transform && !select30){
                select30 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && select28 != this.transform && select29 != this.transform && select30 != this.transform && !select31){
                select31 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && select28 != this.transform && select29 != this.transform && select30 != this.transform && select31 != this.transform && !select32){
                select32 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && select28 != this.transform && select29 != this.transform && select30 != this.transform && select31 != this.transform && select32 != this.transform && !select33){
                select33 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && select28 != this.transform && select29 != this.transform && select30 != this.transform && select31 != this.transform && select32 != this.transform && select33 != this.transform && !select34){
                select34 = this.transform;
                counter++;
			}

            else if  (select0 != this.transform && select1 != this.transform && select2 != this.transform && select3 != this.transform && select4 != this.transform && select5 != this.transform && select6 != this.transform && select7 != this.transform && select8 != this.transform && select9 != this.transform && select10 != this.transform && select11 != this.transform && select12 != this.transform && select13 != this.transform && select14 != this.transform && select15 != this.transform && select16 != this.transform && select17 != this.transform && select18 != this.transform && select19 != this.transform && select20 != this.transform && select21 != this.transform && select22 != this.transform && select23 != this.transform && select24 != this.transform && select25 != this.transform && select26 != this.transform && select27 != this.transform && select28 != this.transform && select29 != this.transform && select30 != this.transform && select31 != this.transform && select32 != this.transform && select33 != this.transform && select34 != this.transform && !select35){
                // Last slot. When all 36 slots hold live blocks, no branch matches, so this block
                // is neither recorded nor counted.
                select35 = this.transform;
                counter++;
			}

      
		  }

		// GetMouseButtonUp is true only in the frame the button comes up, and this check runs only
		// inside OnMouseOver. So the flag is set only when the release happens over some block. A
		// release over empty space leaves the flag as it was.
		if(Input.GetMouseButtonUp(0)){
			matchesPass = true;
		}

    }


	/// <summary>
	/// Unity calls this once, when the pointer leaves this block's collider.
	/// </summary>
	void OnMouseExit()
	{
		// Snaps straight back to the placed size. During the first 3 seconds after Start, Update
		// then writes its own grow-in scale again on the next frame.
		transform.localScale = myScale;
	}
		
	/// <summary>
	/// A coroutine. Calling it directly only creates the enumerator and runs none of the body, so
	/// callers must pass it to StartCoroutine.
	/// </summary>
	public IEnumerator destroyBlock()
	{


		// Unity's Destroy takes effect at the end of the current frame, so the reset lines below
		// still run in this frame.
		Destroy(gameObject);

		// Both fields are static, so destroying any one block clears the release flag and the
		// counter for the whole selection. The slots are not touched here. The destroyed block's
		// slot tests empty once the destruction has taken effect.
		matchesPass = false;
		counter = 0;

		
		// Elapsed time for the shrink-in scale below, starting at zero.
		float time = 0;
		
		// Runs until the summed frame times reach one second.
		while (time < 1.0f)
		{
			// Adds each frame's duration, so the number of steps depends on the frame rate. At 60
			// frames per second the loop takes about 60 steps.
			time += Time.deltaTime;
			
			// The scale is myScale multiplied by the elapsed time. At time 0.25 the block is a
			// quarter of its placed size on each axis. On the last step time can pass 1 by up to
			// one frame's duration.
			transform.localScale = new Vector3(myScale.x*time, myScale.y*time, myScale.z*time);
			
			// Waits one frame between steps, so each step uses a fresh Time.deltaTime.
			yield return null;
		}
		
		
	}

}
