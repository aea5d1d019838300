#!/bin/sh
# Stand-in for the network an mDNS browse runs on: runs COMMAND in a network namespace of its own
# (needs root), where a pair of linked virtual NICs (nsm0 with a link-local IPv4 address, nsm1)
# carries the multicast traffic, so browsing and advertising never leave this machine.
# Usage: sh stubs/ZeroConf/netns.sh COMMAND [ARGS...]
exec unshare --net --mount sh -c '
  mount -t sysfs sysfs /sys
  ip link set lo up
  ip link add nsm0 type veth peer name nsm1
  ip addr add 169.254.77.1/16 dev nsm0
  ip link set nsm0 up
  ip link set nsm1 up
  ip route add 224.0.0.0/4 dev nsm0
  sleep 1
  exec "$@"' netns "$@"
