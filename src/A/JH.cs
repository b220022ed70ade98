/*
 * Makes follower sprites move and scale with leader sprites. Each HH records both sprites'
 * position and scale when it is created. B() reapplies every link, so each follower keeps its
 * offset from its leader, stretched by the leader's scale change.
 */
using System.Collections.Generic;
using UnityEngine;
namespace A {
    public sealed class JH {
        public sealed class HH {
            protected L follower;
            protected L leader;
            protected UnityEngine.Vector2 followerStartPosition;
            protected float followerStartScale;
            protected UnityEngine.Vector2 leaderStartPosition;
            protected float leaderStartScale;

            public HH(L a, L b) {
                this.follower = a;
                this.leader = b;
                this.followerStartPosition = a.get_B();
                this.followerStartScale = a.get_D();
                this.leaderStartPosition = b.get_B();
                this.leaderStartScale = b.get_D();
            }
            public L get_A() {
                return follower;
            }
            public void set_A(L a) {
                follower = a;
            }

            public L get_B() {
                return leader;
            }
            public void set_B(L a) {
                leader = a;
            }

            public void A() {
                // For example, a leader starting at (0,0) with scale 1 and a follower starting at
                // (10,0): if the leader moves to (5,0) at scale 2, the follower goes to
                // (10,0)+(5,0)+(10,0)·1 = (25,0) with doubled scale. A leader start scale of 0
                // makes the ratio infinite or NaN.
                UnityEngine.Vector2 offset = this.leader.get_B() - this.leaderStartPosition;
                float scaleRatio = this.leader.get_D() / this.leaderStartScale;
                float scaleDelta = scaleRatio - 1f;
                this.follower.set_B(this.followerStartPosition + offset + (this.followerStartPosition - this.leaderStartPosition) * scaleDelta);
                this.follower.set_D(this.followerStartScale * scaleRatio);
            }
        }
        protected List<JH.HH> links = new List<JH.HH>();

        public JH() {
        }
        public List<JH.HH> get_A() {
            return links;
        }
        public void set_A(List<JH.HH> a) {
            links = a;
        }
        /// <summary>
        /// Start positions and scales are captured at this call, and all later motion is measured
        /// from them.
        /// </summary>
        public void A(L a, L b) {
            JH.HH link = new JH.HH(a, b);
            links.Add(link);
        }

        /// <summary>
        /// Removes every link whose follower is this exact object, by reference, including
        /// duplicates; leaders are not matched.
        /// </summary>
        public void A(L a) {
            links.RemoveAll((JH.HH link) => {
                return (object)link.get_A() == (object)a;
            });
        }

        /// <summary>
        /// Links run in list order, so a follower that leads a later link passes on its new
        /// position within the same call.
        /// </summary>
        public void B() {
            foreach (var link in links) {
                link.A();
            }
        }
    }
}
