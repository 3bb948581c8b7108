/*
 * Records skid-mark sections in a preallocated ring of maxMarks entries and rebuilds a quad-strip
 * mesh from them on each frame after a change. A caller passes a ground point, normal, intensity
 * and the value its previous call returned (-1 to start a new mark), and AddSkidMark returns the
 * value to pass next time. LateUpdate counts the sections whose predecessor has not yet been
 * overwritten, sizes arrays to fit, and emits four vertices and two triangles for each such pair.
 * When the object tagged Player is more than 80 units from the last mark, all marks are dropped.
 */
using UnityEngine;

public class Skidmarks : MonoBehaviour {
	/// <summary>
	/// One cross-section of a mark; posl and posr are its two edge points, and lastIndex is the
	/// running count of its predecessor, or -1 if it starts a mark.
	/// </summary>
	public class MarkSection {
		public float intensity;
		public Vector3 pos = Vector3.zero;
		public Vector3 normal = Vector3.zero;
		public Vector4 tangent = Vector4.zero;
		public Vector3 posl = Vector3.zero;
		public Vector3 posr = Vector3.zero;
		public int lastIndex;
	}
 GameObject PlayCar;
float distanse;
	public int maxMarks = 1024;
	public float markWidth = 0.275f; 	// tire mark width
	public float groundOffset = 0.02f; // height offset to avoid z-fighting
	

	public float minDistance=0.1f;
	
	 int segmentCount;
	 int indexShift;
	 /// <summary>
	 /// Running count of marks added since the last reset; a mark's slot is numMarks % maxMarks, so
	 /// older slots are reused.
	 /// </summary>
	 int numMarks;
	 MarkSection[] skidmarks;
	 /// <summary>
	 /// Set by AddSkidMark so the mesh is rebuilt only on frames after new marks arrive.
	 /// </summary>
	 bool updated;
	
	
	
	
	/// <summary>
	/// Position of the latest mark, used in LateUpdate to measure how far the player has moved
	/// away.
	/// </summary>
	Vector3 posPub  = Vector3.zero;
	void Start(){
		PlayCar = GameObject.FindWithTag("Player");
		}
	/// <summary>
	/// Allocates every section up front so AddSkidMark only overwrites existing objects, and gives
	/// the MeshFilter an empty mesh if it has none.
	/// </summary>
	void Awake () { // allocate all memory in advance
		skidmarks = new MarkSection[maxMarks];
		for (int i=0; i<maxMarks; i++) {
			skidmarks[i] = new MarkSection();
		}
		if (((MeshFilter)GetComponent(typeof(MeshFilter))).mesh == null) ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = new Mesh();
	}
	
	public int AddSkidMark (Vector3 pos, Vector3 normal, float intensity, int lastIndex) {
		if (intensity > 1.0f) intensity = 1.0f; // clamp intensity values
		// A negative intensity adds nothing and returns -1, so the caller's next call begins a new
		// mark.
		if (intensity < 0) return -1;
		
		MarkSection curr, last;
		
		curr = this.skidmarks[this.numMarks%maxMarks];
		curr.pos = pos + normal*this.groundOffset;
		posPub = curr.pos;
		curr.normal = normal;
		curr.intensity = intensity;
		curr.lastIndex = lastIndex;

		
		if (lastIndex != -1) {	// if this is an extension set two vertices of new section
			last=this.skidmarks[lastIndex%this.maxMarks];
			Vector3 dir = curr.pos - last.pos;
			// sid is perpendicular to both travel direction and normal; for dir (0,0,1) and normal
			// (0,1,0) it is (-1,0,0), so with the default width posl lies 0.1375 toward -x.
			Vector3 sid= Vector3.Cross(dir,normal).normalized;
			
			curr.posl = curr.pos + sid*this.markWidth*0.5f;
			curr.posr = curr.pos - sid*this.markWidth*0.5f;
			curr.tangent = new Vector4(sid.x,sid.y,sid.z,1);
			// A starting section had no direction when it was added, so its tangent and edge
			// points are filled in by its first follower.
			if (last.lastIndex==-1) { // if last is start update vertices of last
				last.tangent = curr.tangent;
				last.posl = last.pos + sid*this.markWidth*0.5f;
				last.posr = last.pos - sid*this.markWidth*0.5f;
				posPub = curr.pos;
			}
		}
	
		this.numMarks ++;
		this.updated = true;
		// Returns the running count, not the slot, so LateUpdate can tell whether the predecessor
		// has since been overwritten.
		return this.numMarks - 1;
	}

	void LateUpdate () {
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		if(PlayCar!=null){
		 distanse = Vector3.Distance (PlayCar.transform.position, posPub);
		}
		if(distanse >80){
			mesh.Clear();
			segmentCount = 0;
			
			numMarks=0;
		}
		if (!this.updated) return;
		this.updated=false;
		mesh.Clear();
		segmentCount = 0;	// count how many mark sections are in use
		
		for (int i=0; i<numMarks && i<maxMarks; i++) {
			// A predecessor is still live while lastIndex > numMarks - maxMarks; with maxMarks
			// 1024 and numMarks 1500, lastIndex must exceed 476.
			if (this.skidmarks[i].lastIndex != -1 && this.skidmarks[i].lastIndex > numMarks-maxMarks) {
				segmentCount ++;
			}
		}
		
		// The first pass only counted linked sections so these arrays fit exactly.
		Vector3[] v = new Vector3[segmentCount*4];	// allocate memory for all visible sections
		Vector3[] n = new Vector3[segmentCount*4];
		Vector4[] t = new Vector4[segmentCount*4];
		Color[] c =  new Color[segmentCount*4];
		Vector2[] u =  new Vector2[segmentCount*4];
		int[] tr =   new int[segmentCount*6];
		
		segmentCount = 0;
		for (int i=0; i<numMarks && i<maxMarks; i++) {	// add sections with neighbours to arrays
			if (this.skidmarks[i].lastIndex !=-1 && this.skidmarks[i].lastIndex > numMarks-maxMarks) {
				MarkSection curr = this.skidmarks[i];
				MarkSection last = this.skidmarks[curr.lastIndex % this.maxMarks];
				
				v[segmentCount*4 + 0 ] = last.posl;
				v[segmentCount*4 + 1 ] = last.posr;
				v[segmentCount*4 + 2 ] = curr.posl;
				v[segmentCount*4 + 3 ] = curr.posr;
				
				n[segmentCount*4 + 0 ] = last.normal;
				n[segmentCount*4 + 1 ] = last.normal;
				n[segmentCount*4 + 2 ] = curr.normal;
				n[segmentCount*4 + 3 ] = curr.normal;
				
				t[segmentCount*4 + 0 ] = last.tangent;
				t[segmentCount*4 + 1 ] = last.tangent;
				t[segmentCount*4 + 2 ] = curr.tangent;
				t[segmentCount*4 + 3 ] = curr.tangent;
			
				// Intensity goes into alpha; red is set to 0 and green and blue keep the default
				// 0.
				c[segmentCount*4 + 0].a = last.intensity;
				c[segmentCount*4 + 1].a = last.intensity;
				c[segmentCount*4 + 2].a = curr.intensity;
				c[segmentCount*4 + 3].a = curr.intensity;
				
				c[segmentCount*4 + 0].r = 0;
				c[segmentCount*4 + 1].r = 0;
				c[segmentCount*4 + 2].r = 0;
				c[segmentCount*4 + 3].r = 0;
				
				// U runs across the mark's width and V along one segment.
				u[segmentCount*4 + 0 ] = new Vector2(0,0);
				u[segmentCount*4 + 1 ] = new Vector2(1,0);
				u[segmentCount*4 + 2 ] = new Vector2(0,1);
				u[segmentCount*4 + 3 ] = new Vector2(1,1);
				
				// Indices are written out of order so the triangles are (0,2,1) and (2,3,1),
				// fixing their winding.
				tr[segmentCount*6 +0] = segmentCount*4 + 0;
				tr[segmentCount*6 +2] = segmentCount*4 + 1;
				tr[segmentCount*6 +1] = segmentCount*4 + 2;
				
				tr[segmentCount*6 +3] = segmentCount*4 + 2;
				tr[segmentCount*6 +5] = segmentCount*4 + 1;
				tr[segmentCount*6 +4] = segmentCount*4 + 3;
				
				segmentCount ++;
			}
		}
		
		// Vertices are assigned before triangles so every triangle index refers to an existing
		// vertex.
		mesh.vertices = v;
		mesh.normals = n;
		mesh.tangents = t;
		mesh.triangles = tr;
		mesh.colors = c;
		mesh.uv = u;
	}
}
