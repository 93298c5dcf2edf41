/*
 * Holds one car's race state: where it sits on a track piece, its speed and crash state, and
 * handling figures chosen from its CarType. The constructor sets the handling figures. Reset puts
 * the car back on the track at its current Piece, Progress and Lane, and works out its heading
 * again. The matrix getters turn this state into rotation, pitch and translation values. While
 * State is 0 the position comes from the track piece through PosicionEnPista; any other State uses
 * the Position field with a bounce added.
 */
using System;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    public class Car
    {
        /// <summary>
        /// Piece, Progress and Lane together fix the on-track spot, since PosicionEnPista is given
        /// the whole car.
        /// </summary>
        public PiezaPista Piece;
        public PiezaPista PreviousPiece;
        /// <summary>
        /// Reset probes Progress + 0.1 on the same Piece to find which way the track runs at this
        /// spot.
        /// </summary>
        public float Progress, PreviousProgress;
        public int Lane;
        public float Distance, Speed, Acceleration, CrashTime;
        public float Shake;
        /// <summary>
        /// 0 means on the track; any other value switches GetTranslationMatrix and
        /// GetDisplayHeading to their off-track branches.
        /// </summary>
        public int State;
        public Vector3 Position, PreviousPosition;
        public double StateTime;
        public bool Reversed;
        public float Heading, TrackHeading, TravelHeading;
        public float YawRate, LastHeading, EnginePower, BrakePower, CorneringGrip, Mass, Weight, MaxYawRate;
        public CarType Type;
        public float CurrentSpeed, BrakeForce;
        public Vector2 SkidOffset;
        public float Pitch;
        public Vector3 Displacement;
        public float WheelRotation = 0, DisplaySpeed = 0, LastTrackSpeed = 0;

        public float BrakeLoss = 0, BrakeLossDivisor = 1;
        public void SetShake(float shake) { Shake = shake; }

        public Car(PiezaPista piece, float progress, int lane, bool reversed, CarType type)
        {
            // The previous piece and progress start equal to the current ones, so a new car has no
            // prior movement on record.
            Piece = piece; PreviousPiece = piece; Progress = progress; PreviousProgress = progress;
            Lane = lane; Distance = 0; Speed = 0; Acceleration = 0; CrashTime = 0;
            Reversed = reversed; State = 0;
            StateTime = 0;
            Type = type;
            // These defaults survive only for a CarType outside the nine listed cases; each listed
            // type overwrites all four of them.
            EnginePower = 75;
            BrakePower = 30;
            CorneringGrip = 2.5f;
            // Mass stays 1 for every type, because the switch below never assigns it.
            Mass = 1;
            Weight = 100;
            switch (type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    EnginePower = 4500f;
                    BrakePower = 1800;
                    CorneringGrip = 150;
                    Weight = 100;
                    break;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    EnginePower = 3900;
                    BrakePower = 1500;
                    CorneringGrip = 165;
                    Weight = 120;
                    break;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    EnginePower = 5100;
                    BrakePower = 2100;
                    CorneringGrip = 172;
                    Weight = 90;
                    break;
            }
            // 700 degrees is stored in radians, about 12.2.
            MaxYawRate = MathHelper.ToRadians(700);
            CurrentSpeed = 0; BrakeForce = 0; SkidOffset = Vector2.Zero;
            Displacement = Vector3.Zero;
            Heading = 0; TrackHeading = 0; TravelHeading = 0;
        }

        public Matrix GetRotationMatrix()
        {
            return Matrix.CreateRotationY(Heading);
        }

        public Matrix GetTranslationMatrix()
        {
            if (State == 0)
                return Matrix.CreateTranslation(Piece.PosicionEnPista(this, Reversed));
            else
            {
                Vector3 pos = Position;
                // % binds before *, so x = (CrashTime mod 2) * pi runs from 0 up to 2 pi. The
                // bounce |sin(x/2)| * 2 is 0 at whole even CrashTime values and peaks at 2 when
                // CrashTime mod 2 is 1. For example, CrashTime 2.5 gives x = pi/2 and a lift of 2
                // * sin(pi/4), about 1.41.
                float x = CrashTime % 2 * (float)Math.PI;
                pos.Y += (float)Math.Abs(Math.Sin(x / 2)) * 2;
                return Matrix.CreateTranslation(pos);
            }
        }

        public Matrix GetPitchMatrix()
        {
            return Matrix.CreateRotationX(-Pitch);
        }

        /// <summary>
        /// Only speed, crash and skid state are cleared. Piece, Progress and Lane are kept, so the
        /// car returns to the track spot it already had.
        /// </summary>
        public void Reset()
        {
            Speed = 0;
            State = 0; StateTime = 0;
            CurrentSpeed = 0;
            Acceleration = 0; CrashTime = 0;
            Shake = 0;
            SkidOffset = Vector2.Zero;
            // PosicionEnPista takes a Car, so a throwaway Standard1 car 0.1 further along gives
            // the second point.
            Vector3 position = Piece.PosicionEnPista(this, Reversed);
            Vector3 aheadPosition = Piece.PosicionEnPista(new Car(Piece,
                Progress + 0.1f, Lane, Reversed, CarType.Standard1), Reversed);
            // When both points coincide no direction exists, and every heading field keeps its old
            // value.
            if (aheadPosition != position)
            {
                Vector3 direction = aheadPosition - position;
                // Axis-aligned cases: moving toward -Z gives 0, +Z gives pi, -X gives pi/2 and +X
                // gives 3 pi/2.
                if (direction.X == 0)
                {
                    if (direction.Z < 0)
                        Heading = 0;
                    else
                        Heading = (float)Math.PI;
                }
                else if (direction.Z == 0)
                {
                    if (direction.X < 0)
                        Heading = (float)Math.PI / 2;
                    else
                        Heading = (float)Math.PI * 3 / 2;
                }
                else
                {
                    // Diagonal case, traced for direction (1, 0, -1): atan(-1) = -pi/4, negated to
                    // pi/4. X > 0 subtracts pi/2, giving -pi/4, which lies between the -Z heading
                    // 0 and the +X heading 3 pi/2 once wrapped.
                    Heading = -(float)Math.Atan(direction.Z / direction.X);
                    if (direction.X < 0)
                        Heading += (float)Math.PI / 2;
                    else
                        Heading -= (float)Math.PI / 2;
                }
                // The same angle seeds track, travel and last heading, so none of them starts out
                // of step with the others.
                Heading = AngleHelper.NormalizarAngulo(Heading);
                TrackHeading = Heading;
                TravelHeading = Heading;
                LastHeading = Heading;
            }
        }

        public Vector3 GetTrackPosition()
        {
            return Piece.PosicionEnPista(this, Reversed);
        }

        public void SetBrake(float amount)
        {
            // amount scales the type's BrakePower; for example a Standard car at 0.5 gets 900.
            BrakeForce = BrakePower * amount;
        }

        /// <summary>
        /// The three numbered variants of each family share one model, and any other value falls
        /// back to Standard.
        /// </summary>
        public CarModel GetModel()
        {
            switch (Type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return CarModel.Standard;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return CarModel.Light;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return CarModel.Sport;
                default:
                    return CarModel.Standard;
            }
        }

        public float GetDisplayHeading()
        {
            // Off the track, the shown heading is TravelHeading moved by half of
            // AngleHelper.DiferenciaAngulos(TravelHeading, TrackHeading).
            if (State == 0)
                return TrackHeading;
            else
                return TravelHeading - AngleHelper.DiferenciaAngulos(TravelHeading, TrackHeading) / 2;
        }


        /// <summary>
        /// Rates Light 1, Standard 2 and Sport 3, the same order as their EnginePower values of
        /// 3900, 4500 and 5100. Any other type rates 0.
        /// </summary>
        public static int GetPowerRating(CarType type)
        {
            switch (type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return 2;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return 1;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Standard and Light both rate 1 and Sport rates 2; any other type rates 0.
        /// </summary>
        public static int GetWeightRating(CarType type)
        {
            switch (type)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return 1;
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return 1;
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}
