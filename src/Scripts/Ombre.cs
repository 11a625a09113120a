/*
 * Keeps a shadow plane and a water-spray effect under this object each frame. A ray is cast down
 * from one unit above, up to 20 units, against layers 4, 9 and 11, and only roughly upward-facing
 * surfaces count as hits. Over ground, the shadow sits just above the hit point, tilts toward the
 * surface, follows the object's yaw, and shrinks and fades linearly with distance. Over water
 * (layer 4), the spray emits and both objects follow a point ahead of the object.
 */
using UnityEngine;


public class Ombre : MonoBehaviour {

    Transform thisTransform;

    // shadow change with distance
    float aAlpha;
    float bAlpha;

    float aScale;
    float bScale;
 
    // distance with ground
    const float initDistance=20f;
    float distance=10f;
    
    Material material;
    Transform ombrePlane;
    
    Transform watterEffect;

	int layerMaskGun;
	bool isWatter=false;
    
	Vector3 newPosition;

    void Start() {

		// The mask sets bits 4, 9 and 11, so only those layers can receive the shadow.
		layerMaskGun=(1<<11|1<<9|1<<4);
		newPosition=Vector3.zero;
		
        ombrePlane = GameObject.Find("OmbrePlane").transform;
        watterEffect = GameObject.Find("WatterPlane").transform;

        thisTransform = transform;

		float x1=0.8f;
		float x2=20;
		float y1=0.4f;
		float y2=0.1f;
		// Scale follows the line through (0.8, 0.4) and (20, 0.1): the slope is about -0.0156, so
		// distance 10 gives a scale of about 0.256.
		aScale=(y2-y1)/(x2-x1);
		bScale=y1-aScale*x1;

		float x1bis=0.8f;
		float x2bis=10;
		float y1bis=0.68f;
		float y2bis=0.1f;
		// Alpha follows the line through (0.8, 0.68) and (10, 0.1): the slope is about -0.063, so
		// distance 5 gives an alpha of about 0.415.
		aAlpha=(y2bis-y1bis)/(x2bis-x1bis);
		bAlpha=y1bis-aAlpha*x1bis;
		                    
        material = ombrePlane.renderer.material;
    }

    bool isHorizontale(Vector3 normal) {
        // For a unit normal, y above 0.5 means the surface is tilted less than about 60 degrees
        // from flat.
        if (normal.y > 0.5f && Mathf.Abs(normal.x) < 0.5f && Mathf.Abs(normal.z) < 0.5f) return true;
        return false;
    }
	
	
    void Update() {
        RaycastHit hit;
        // The ray starts one unit up, so hit.distance includes that extra unit.
        if (Physics.Raycast(thisTransform.position + Vector3.up, -Vector3.up, out hit, initDistance,layerMaskGun) && isHorizontale(hit.normal)) {

            distance = hit.distance;
            if (hit.transform.gameObject.layer==4) {
				isWatter=true;
				// On water closer than one unit the shadow is hidden, but the spray still emits.
				if (distance>1) {
	                ombrePlane.renderer.enabled = true;	
				} else {
	                ombrePlane.renderer.enabled = false;						
				}
				watterEffect.particleEmitter.emit=true;
            } else {
				isWatter=false;
				ombrePlane.renderer.enabled = true;	
				watterEffect.particleEmitter.emit=false;
			}

        } else {
		
            distance=initDistance;
            isWatter=false;
            ombrePlane.renderer.enabled = false;
            watterEffect.particleEmitter.emit = false;
		}

        
        // Move plane to position
        
		if (!isWatter) {
	        newPosition = thisTransform.position + Vector3.up;
	        // The position works out to the hit point plus 0.15: origin y + 1 - (distance - 0.15).
	        newPosition.y -= distance - 0.15f;// height        
	        ombrePlane.position = newPosition;
	                                        
	        //  align to normal
	        ombrePlane.transform.up=Utils.SmoothVector(ombrePlane.transform.up,hit.normal,6);
	        ombrePlane.Rotate(0,thisTransform.localEulerAngles.y,0,Space.World);

			float newScale=distance*aScale+bScale;
			float newAlpha=distance*aAlpha+bAlpha;

	        // limit lower bound
			if (newScale<0.1f) {
           		newScale=0.1f;
			}
			if (newAlpha<0.1f) {
				newAlpha=0.1f;
			}
			ombrePlane.localScale=new Vector3(newScale,newScale,newScale);

	        Color col = material.color;
	        col.a = newAlpha;
	        material.color = col;
			
		} else {
	        newPosition = thisTransform.position + thisTransform.up+(thisTransform.forward*1f);
	        // Puts the spray about 0.7 above the water when the object is level, one unit ahead
	        // along its forward axis.
	        newPosition.y -= distance-0.7f; // Height water
	        watterEffect.position = newPosition;
	        ombrePlane.position = newPosition;
			
			ombrePlane.transform.up=hit.normal;
	        ombrePlane.Rotate(0,thisTransform.localEulerAngles.y,0,Space.World);

			
			// for iphone => moins de particules
			float maxParticles=0;
			if (!Config.VERY_LOW_FPS) {
				// Lerp with t=1 returns the upper bound, so emission is 20, or 0 when
				// Config.VERY_LOW_FPS is set.
				maxParticles=Mathf.Lerp(15,20,1);
			}
			
			watterEffect.particleEmitter.maxEmission=maxParticles;
			watterEffect.particleEmitter.minEmission=maxParticles;
			
		    Color col = material.color;
	        col.a = 0.14f;
	        material.color = col;		
		}
        // A failed ending stops the spray whatever the ray found.
        if (Config.Step==Config.stepFinFailed) watterEffect.particleEmitter.emit=false;

  
    }
}
