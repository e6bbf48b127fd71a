#!/bin/bash
# A test host: runs a command (as root) in a network namespace of its own, with its own DNS.
#   stubs/testhost.sh CMD [ARGS...]
# Inside: loopback and a veth pair (DnsClient on mono reads name servers only while an interface
# other than loopback is up), /etc/resolv.conf naming 127.0.0.1, and dnsmasq answering
#   remote.test  MX 10 mx.remote.test -> 127.0.0.1   (the test remote domain)
#   nomx.test    A 127.0.0.1, no MX                   (a domain without MX)
# and /etc/hosts naming updates.example 127.0.0.1 (the update stand-in, see UPDATE_OFFER below).
# Everything it made is removed when the command ends, or fails, or is interrupted; the exit code
# is the command's. To add a name: append to HOSTS below (goes to /etc/netns/NAME/hosts) or to
# DNSMASQ_ARGS; to add a stand-in server: start it in the namespace after dnsmasq and add its pid
# to PIDS.
set -euo pipefail

NS="qs-test-$$"
ETC="/etc/netns/$NS"
TMP="$(mktemp -d /tmp/qs-testhost.XXXXXX)"
PIDS=()
HOSTS=$'127.0.0.1 updates.example\n'
DNSMASQ_ARGS=(--mx-host=remote.test,mx.remote.test,10 --host-record=mx.remote.test,127.0.0.1
              --host-record=nomx.test,127.0.0.1)

cleanup()
{
    set +e
    for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null; done
    wait 2>/dev/null
    ip netns del "$NS" 2>/dev/null
    rm -rf "$ETC" "$TMP"
}
trap cleanup EXIT
trap 'exit 130' INT TERM

in_ns() { ip netns exec "$NS" "$@"; }

ip netns add "$NS"
in_ns ip link set lo up
in_ns ip link add veth0 type veth peer name veth1
in_ns ip link set veth0 up
in_ns ip link set veth1 up

mkdir -p "$ETC"
echo "nameserver 127.0.0.1" > "$ETC/resolv.conf"
printf '127.0.0.1 localhost\n::1 localhost\n%s' "$HOSTS" > "$ETC/hosts"

ip netns exec "$NS" dnsmasq --keep-in-foreground --no-resolv --no-hosts --listen-address=127.0.0.1 \
    --bind-interfaces --pid-file="$TMP/dnsmasq.pid" "${DNSMASQ_ARGS[@]}" &
PIDS+=($!)
for i in $(seq 50); do
    in_ns getent hosts mx.remote.test >/dev/null && break
    sleep 0.1
done

# The update stand-in (stubs/updateserver) when UPDATE_OFFER names a version to offer, with the
# file UPDATE_FILE; its certificate is trusted by mono runs under the same XDG_CONFIG_HOME, and the
# diag posts go to $XDG_CONFIG_HOME/diag.log.
if [ -n "${UPDATE_OFFER:-}" ]; then
    ip netns exec "$NS" python3 "$(dirname "$0")/updateserver/updateserver.py" --version "$UPDATE_OFFER" \
        --file "${UPDATE_FILE:-}" --diag "$XDG_CONFIG_HOME/diag.log" --cert-home "$XDG_CONFIG_HOME" > "$TMP/update.log" 2>&1 &
    PIDS+=($!)
    for i in $(seq 100); do
        grep -q ready "$TMP/update.log" 2>/dev/null && break
        sleep 0.1
    done
fi

# In the background, so a TERM or INT to this script cleans up at once; stdin stays the caller's.
set +e
ip netns exec "$NS" "$@" <&0 &
CMD=$!
PIDS+=($CMD)
wait $CMD
exit $?
