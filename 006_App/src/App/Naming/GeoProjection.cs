/*
 * Works in a flat local projection centered on an origin latitude and longitude. North offsets are
 * latitude differences in degrees, and east offsets are longitude differences scaled by the cosine
 * of the origin latitude, so both axes are in degrees of latitude. GeoProjection fixes the origin
 * and scale. Every ProjectedPoint keeps a reference to it, so its offset properties convert to and
 * from stored latitude and longitude on the fly. The intersection methods map inputs to offsets,
 * solve line–circle or circle–circle geometry in that plane, and map the answers back to
 * latitude/longitude pairs, with arc-minute radii divided by 60 into degrees.
 */
using System;

namespace App.Naming {
    internal class GeoProjection {
        private double _originLatitude;
        private double _originLongitude;
        /// <summary>
        /// Cosine of the origin latitude, fixed at construction, which shrinks longitude
        /// differences to match latitude degrees. Example: at latitude 60 it is 0.5, so one degree
        /// of longitude becomes 0.5 east.
        /// </summary>
        private double _longitudeScale;

        public GeoProjection(double latitude, double longitude) {
            _originLatitude = latitude;
            _originLongitude = longitude;
            _longitudeScale = Math.Cos(latitude * Math.PI / 180);
        }

        public ProjectedPoint ToPoint(double latitude, double longitude) {
            return new ProjectedPoint(latitude, longitude, this);
        }

        /// <summary>
        /// Intersects the line through the two points with a circle centered on the projection
        /// origin, whose radius is in projected degrees, not arc minutes. On success the array
        /// holds latitude and longitude of the first point, then of the second. For a tangent line
        /// both pairs are the same point.
        /// </summary>
        public bool TryIntersectCircles(double radius, double latitude1, double longitude1, double latitude2, double longitude2, out double[] intersections) {
            ProjectedPoint first=this.ToPoint(latitude1, longitude1);
            ProjectedPoint second=this.ToPoint(latitude2, longitude2);
            double dx=second.EastOffset-first.EastOffset;
            double dy=second.NorthOffset-first.NorthOffset;
            double length=Math.Sqrt(dx*dx+dy*dy);
            double cross = first.EastOffset* second.NorthOffset - second.EastOffset* first.NorthOffset;
            intersections = null;
            // cross is the 2D cross product of the two points relative to the origin. The line
            // misses the circle when r² · length² < cross², and intersections then stays null.
            double discriminant=radius*radius* length * length-cross*cross;
            if(discriminant<0) {
                return false;
            }
            // sign pairs x and y consistently: adding sign·dx·root to x goes with adding |dy|·root
            // to y, so point1 and point2 are the two ends of the chord.
            double sign=dy<0?-1:1;
            double root=Math.Sqrt(discriminant);
            double x1=(cross* dy+sign*dx*root)/(length*length);
            double y1=(-cross*dx+Math.Abs(dy)*root)/(length*length);
            // Offsets set through the initializer are turned back into latitude and longitude by
            // the property setters.
            ProjectedPoint point1=new ProjectedPoint(this) {
                EastOffset=x1,
                NorthOffset=y1
            };
            double x2=(cross*dy-sign*dx*root)/(length*length);
            double y2=(-cross*dx-Math.Abs(dy)*root)/(length*length);
            ProjectedPoint point2=new ProjectedPoint(this) {
                EastOffset=x2,
                NorthOffset=y2
            };
            intersections=new double[] {
                point1.Latitude,
                point1.Longitude,
                point2.Latitude,
                point2.Longitude
            };
            return true;
        }

        public bool TryIntersectCircles(double latitude, double longitude, double latitude1, double longitude1, double latitude2, double longitude2, out double[] intersections) {
            ProjectedPoint reference=this.ToPoint(latitude, longitude);
            // The radius is the reference point's projected distance from the origin, so the
            // circle passes through that point.
            double radius=Math.Sqrt(reference.EastOffset*reference.EastOffset+reference.NorthOffset*reference.NorthOffset);
            return this.TryIntersectCircles(radius, latitude1, longitude1, latitude2, longitude2, out intersections);
        }

        /// <summary>
        /// Intersects a circle of originRadius arc minutes around the projection origin with one of
        /// radius arc minutes around the given point. radius is divided by 60f in single precision
        /// before being widened to double.
        /// </summary>
        public bool TryIntersectArcMinuteCircles(double originRadius, double latitude, double longitude, float radius, out double[] intersections) {
            ProjectedPoint center=this.ToPoint(latitude, longitude);
            double r0=originRadius/60.0;
            double r1=radius/60f;
            double distance=Math.Sqrt(center.EastOffset*center.EastOffset+center.NorthOffset*center.NorthOffset);
            // Fails when one circle lies inside the other or they share a center (distance at most
            // |r0 − r1|), or when they are too far apart. Touching from outside (distance equal to
            // r0 + r1) passes with half 0, giving two equal points.
            if(distance<=Math.Abs(r0-r1) || distance>r0+r1) {
                intersections=null;
                return false;
            }
            // along is the distance from the origin to the chord's midpoint along the center line,
            // and half is half the chord length. Example: r0 = r1 = 1 degree with the center at
            // east 1, north 0 gives along = 0.5, half ≈ 0.866, and points (0.5, −0.866) and (0.5,
            // 0.866).
            double along=(r0*r0-r1*r1+distance*distance)/(2.0*distance);
            double half=Math.Sqrt(r0*r0-along*along);
            double baseEast=center.EastOffset*(along/distance);
            double baseNorth=center.NorthOffset*(along/distance);
            // The chord runs perpendicular to the center line, so half is applied along (north,
            // −east)/distance for the first point and its negation for the second.
            ProjectedPoint first=new ProjectedPoint(this) {
                EastOffset=baseEast+half*center.NorthOffset/distance,
                NorthOffset=baseNorth-half*center.EastOffset/distance
            };
            ProjectedPoint second=new ProjectedPoint(this) {
                EastOffset=baseEast-half*center.NorthOffset/distance,
                NorthOffset=baseNorth+half*center.EastOffset/distance
            };
            intersections=new double[] {
                first.Latitude,
                first.Longitude,
                second.Latitude,
                second.Longitude
            };
            return true;
        }

        public struct ProjectedPoint {
            /// <summary>
            /// Points must be created through the constructors so this is set. A default value
            /// leaves it null, and the offset properties then throw.
            /// </summary>
            private GeoProjection _projection;
            public double Latitude;
            public double Longitude;

            /// <summary>
            /// Setting an offset writes only its own stored coordinate, so east and north can be
            /// set in either order.
            /// </summary>
            public double NorthOffset {
                get => this.Latitude-this._projection._originLatitude;
                set => this.Latitude=value+this._projection._originLatitude;
            }

            public double EastOffset {
                get => (this.Longitude-this._projection._originLongitude) * this._projection._longitudeScale;
                set => this.Longitude=this._projection._originLongitude+(value / this._projection._longitudeScale);
            }

            internal ProjectedPoint(GeoProjection projection)
                : this(0, 0, projection) {
            }

            internal ProjectedPoint(double latitude, double longitude, GeoProjection projection) {
                this.Latitude=latitude;
                this.Longitude=longitude;
                this._projection=projection;
            }

            /// <summary>
            /// Bearing in degrees from this point, with 0 north, 90 east and clockwise positive, in
            /// the range −180 to 180. For example, dEast 1 and dNorth 0 give 90.
            /// </summary>
            public double BearingTo(ProjectedPoint other) {
                double dEast=other.EastOffset-this.EastOffset;
                double dNorth=other.NorthOffset-this.NorthOffset;
                return Math.Atan2(dEast, dNorth)*180/Math.PI;
            }

            /// <summary>
            /// Straight-line projected distance, converted from degrees to arc minutes.
            /// </summary>
            public double DistanceTo(ProjectedPoint other) {
                double dEast=other.EastOffset-this.EastOffset;
                double dNorth=other.NorthOffset-this.NorthOffset;
                return Math.Sqrt(dEast*dEast+dNorth*dNorth) * 60.0;
            }

            /// <summary>
            /// Intersects the ray from this point along bearing with a circle of radius arc minutes
            /// around center. center is a copy, so shifting it to be relative to this point does
            /// not change the caller's value.
            /// </summary>
            public bool TryIntersectBearingWithCircle(double radius, double bearing, ProjectedPoint center, out ProjectedPoint result) {
                double radians = bearing * Math.PI / 180.0;
                radius /= 60.0;
                center.EastOffset -= this.EastOffset;
                center.NorthOffset -= this.NorthOffset;
                // Unit direction vector with east = sin and north = cos, matching BearingTo.
                // dirLength is therefore 1, but it is kept in the general formula.
                double dirEast = 1.0 * Math.Sin(radians);
                double dirNorth = 1.0 * Math.Cos(radians);
                double dirLength = Math.Sqrt(dirEast * dirEast + dirNorth * dirNorth);
                // The line through this point and this point plus the direction, written relative
                // to the circle center: start is −center and end is direction − center, and cross
                // is their 2D cross product.
                double endEast = dirEast - center.EastOffset;
                double endNorth = dirNorth - center.NorthOffset;
                double cross = endEast * center.NorthOffset - center.EastOffset * endNorth;
                double discriminant = radius * radius * dirLength * dirLength - cross * cross;
                if (discriminant < 0) {
                    result = new ProjectedPoint(this._projection);
                    return false;
                }
                // The tangent case returns the single touching point without checking whether it
                // lies ahead or behind.
                if (discriminant == 0) {
                    result = new ProjectedPoint(this._projection);
                    result.EastOffset = this.EastOffset + center.EastOffset + cross * dirNorth / (dirLength * dirLength);
                    result.NorthOffset = this.NorthOffset + center.NorthOffset - cross * dirEast / (dirLength * dirLength);
                } else {
                    discriminant = Math.Sqrt(discriminant);
                    ProjectedPoint first = new ProjectedPoint(this._projection);
                    ProjectedPoint second = new ProjectedPoint(this._projection);
                    // Results are in circle-centered coordinates, so this point's offsets plus the
                    // relative center are added back.
                    first.EastOffset = this.EastOffset + center.EastOffset + (cross * dirNorth + dirEast * discriminant * (dirNorth < 0 ? -1 : 1)) / (dirLength * dirLength);
                    first.NorthOffset = this.NorthOffset + center.NorthOffset + ((-cross * dirEast) + Math.Abs(dirNorth) * discriminant) / (dirLength * dirLength);
                    second.EastOffset = this.EastOffset + center.EastOffset + (cross * dirNorth - dirEast * discriminant * (dirNorth < 0 ? -1 : 1)) / (dirLength * dirLength);
                    second.NorthOffset = this.NorthOffset + center.NorthOffset + ((-cross * dirEast) - Math.Abs(dirNorth) * discriminant) / (dirLength * dirLength);
                    double bearingFirst = this.BearingTo(first);
                    double bearingSecond = this.BearingTo(second);
                    // Each candidate's bearing from this point is compared with the requested
                    // bearing. A candidate off by more than 90 degrees is treated as lying behind.
                    double deviationFirst = Math.Abs(ShutdownHandler._wsUFQFucRbaFQLwf9CXhOGjmaEQ(bearing, bearingFirst));
                    double deviationSecond = Math.Abs(ShutdownHandler._wsUFQFucRbaFQLwf9CXhOGjmaEQ(bearing, bearingSecond));
                    // A deviation of exactly 90 counts as neither ahead nor behind and falls to
                    // the nearest-distance choice. When both candidates are behind, the nearer one
                    // is still returned with true.
                    if (deviationFirst > 90 && deviationSecond < 90) {
                        result = second;
                    } else if (deviationSecond > 90 && deviationFirst < 90) {
                        result = first;
                    } else {
                        double eastFirst = first.EastOffset - this.EastOffset;
                        double north = first.NorthOffset - this.NorthOffset;
                        double distanceFirst = Math.Sqrt(eastFirst * eastFirst + north * north);
                        double eastSecond = second.EastOffset - this.EastOffset;
                        north = second.NorthOffset - this.NorthOffset;
                        double distanceSecond = Math.Sqrt(eastSecond * eastSecond + north * north);
                        result = distanceFirst < distanceSecond ? first : second;
                    }
                }
                return true;
            }

            /// <summary>
            /// Returns a new point shifted by east and north degrees under the same projection.
            /// </summary>
            private ProjectedPoint Offset(double east, double north) {
                return new ProjectedPoint(this._projection) {
                    EastOffset=this.EastOffset+east,
                    NorthOffset=this.NorthOffset+north
                };
            }

            /// <summary>
            /// Finds the closest approach of two points moving in straight lines at constant speed,
            /// giving the time until they are closest and their separation then in arc minutes.
            /// </summary>
            public void ProjectOntoLine(ProjectedPoint other, double bearing, double speed, double otherBearing, double otherSpeed, out double timeToClosest, out double closestDistance) {
                // Both speeds share the divisor 216000 (60 × 3600), so timeToClosest is counted in
                // the matching time unit. The closest distance itself does not depend on that
                // common scale.
                speed /= 216000;
                otherSpeed /= 216000;
                Vector2D velocity=Vector2D.FromPolar(bearing, speed);
                Vector2D otherVelocity=Vector2D.FromPolar(otherBearing, otherSpeed);
                Vector2D relative=velocity - otherVelocity;
                double relativeSquared=relative.Dot(relative);
                timeToClosest=0;
                // With no relative motion the separation stays constant. Time stays 0 and
                // the result is the current distance.
                if(Math.Abs(relativeSquared) > 0) {
                    Vector2D separation=new Vector2D(this.EastOffset- other.EastOffset,this.NorthOffset-other.NorthOffset);
                    // Minimizes |separation + relative·t|, and a negative time is not clamped, so
                    // it gives the earlier approach. Example: own at (0,0) heading 90 with
                    // velocity v east and other stationary at (1,0) give separation (−1,0) and t =
                    // 1/v, so both meet at (1,0) with distance 0.
                    timeToClosest=-separation.Dot(relative)/relativeSquared;
                }
                ProjectedPoint ownAtClosest=this.Offset(velocity.X * timeToClosest, velocity.Y * timeToClosest);
                ProjectedPoint otherAtClosest=other.Offset(otherVelocity.X * timeToClosest, otherVelocity.Y * timeToClosest);
                closestDistance=ownAtClosest.DistanceTo(otherAtClosest);
            }
            private struct Vector2D {
                public double X;
                public double Y;

                public Vector2D(double x, double y) {
                    this.X=x;
                    this.Y=y;
                }

                public static Vector2D operator -(Vector2D left, Vector2D right) {
                    return new Vector2D(left.X - right.X, left.Y - right.Y);
                }

                /// <summary>
                /// angle is in degrees with the bearing convention: X is east (sin) and Y is north
                /// (cos). For example, FromPolar(90, 2) is about (2, 0).
                /// </summary>
                public static Vector2D FromPolar(double angle, double length) {
                    angle *= 0.017453292519943295;   //角度转弧度
                    return new Vector2D(length * Math.Sin(angle), length * Math.Cos(angle));
                }

                public double Dot(Vector2D other) {
                    return this.X * other.X + this.Y * other.Y;
                }
            }
        }
    }
}
