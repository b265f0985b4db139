/*
 * Represents a camera by id, manufacturer and model, and builds one from image metadata.
 * FromExifProperties gathers the names from several metadata tags in a fixed order, then asks
 * CameraHelper for a matching known camera before creating an unregistered one. CameraCollection
 * is a list of cameras keyed by id that only the assembly can change.
 */
namespace AlmeLor.PhotoSharing.Data {
    using System;

    using Gardatra.Drawing.Metadata;
    using Gardatra.AlmeLor;
    using Gardatra.Data.LightweightDatabase;
    using Gardatra.Collections;

    using AlmeLor.PhotoSharing.Data.Helpers;

    public class Camera : IIded {
        private Guid cameraId;
	    private string manufacturer;
        private string model;
        
        /// <summary>
        /// Keeps the source camera's id while replacing its names.
        /// </summary>
        public Camera( Camera source, string manufacturer, string model ) : this( source.CameraId, manufacturer, model ) {
        }

        /// <summary>
        /// Gives a new camera a fresh random id.
        /// </summary>
        internal Camera( string manufacturer, string model ) : this( Guid.NewGuid(), manufacturer, model ) {
        }

        public static Camera FromExifProperties( ExifPropertyCollection properties ) {
            string[] rawMakeAndModel;
            // The CIFF model name is used only when it holds at least two strings, read as make
            // then model.
            if( properties.Contains( CiffPropertyTag.ModelName ) ) {
                rawMakeAndModel = properties[ CiffPropertyTag.ModelName ].Value as string[];
                if( rawMakeAndModel.Length < 2 ) {
                    rawMakeAndModel = null;
                }
            } else {
                rawMakeAndModel = null;
            }

            string manufacturer = null;

            if( properties.Contains( IfdPropertyTag.Make ) ) {
                // "as string" yields null for a non-string value, so such a value falls through to
                // the next source.
                manufacturer = ( (IfdProperty) properties[ IfdPropertyTag.Make ] ).Value as string;
            }
            if( manufacturer == null && rawMakeAndModel != null ) {
                manufacturer = rawMakeAndModel[ 0 ];
            }

            string model = null;

            // Model sources are tried in order: IFD Model, the original camera model, the camera
            // model, then the second CIFF string; the first non-null one wins.
            if( properties.Contains( IfdPropertyTag.Model ) ) {
                model = ( (IfdProperty) properties[ IfdPropertyTag.Model ] ).Value as string;
            }
            if( model == null && properties.Contains( IfdPropertyTag.ExifOriginalCameraModel ) ) {
                model = ( (IfdProperty) properties[ IfdPropertyTag.ExifOriginalCameraModel ] ).Value as string;
            }
            if( model == null && properties.Contains( IfdPropertyTag.ExifCameraModel ) ) {
                model = ( (IfdProperty) properties[ IfdPropertyTag.ExifCameraModel ] ).Value as string;
            }
            if( model == null && rawMakeAndModel != null ) {
                model = rawMakeAndModel[ 1 ];
            }

            // Without a model no camera is returned, while a missing manufacturer is allowed and
            // left null.
            if( model == null ) {
                return null;
            }

            Camera result = CameraHelper.GetCamera( manufacturer, model );

            if( result == null ) {
                // No known camera matched, so the result carries Guid.Empty as its id rather than
                // a new one.
                result = new Camera( Guid.Empty, manufacturer, model );
            }

            return result;
        }

        internal Camera( Guid cameraId, string manufacturer, string model ) {
            this.cameraId = cameraId;
            this.manufacturer = manufacturer;
            this.model = model;
        }

        public Guid CameraId {
            get {
                return this.cameraId;
            }
        }

        Guid IIded.Id {
            get {
                return CameraId;
            }
        }

        public string Model {
            get {
                return this.model;
            }
        }

        public string Manufacturer {
            get {
                return this.manufacturer;
            }
        }

        public IAuthor[] GetOwners() {
            return CameraHelper.GetCameraOwners( this );
        }

        public override string ToString() {
            // Manufacturer "Maker" and model "M1" give "Maker M1"; without a manufacturer only the
            // model is returned.
            if( this.manufacturer != null ) {
                return this.manufacturer + " " + this.model;
            } else {
                return this.model;
            }
        }
    }

    public class CameraCollection : IdedReadOnlyCollectionBase {
        public CameraCollection() {
        }

        internal void Add( Camera camera ) {
            this.InnerList.Add( camera );
        }

        internal void Remove( Camera camera ) {
            this.InnerList.Remove( camera );
        }

        internal void Remove( Guid cameraId ) {
            this.InnerList.Remove( cameraId );
        }

        internal void Clear() {
            this.InnerList.Clear();
        }

        public Camera this[ Guid cameraId ] {
            get {
                return (Camera) this.InnerList[ cameraId ];
            }
        }

        public Camera First {
            get {
                // Returns the first camera enumerated, or null when the collection is empty.
                foreach( Camera camera in this ) {
                    return camera;
                }
                return null;
            }
        }
    }
}
